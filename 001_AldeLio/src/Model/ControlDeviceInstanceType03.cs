using System;
using AldeLio.Commands;
using AldeLio.Commands.Part303;

namespace AldeLio.Model
{
    //***************************************************************************************************
    /// <summary>
    /// Diese Klasse implementiert die IControlDeviceInstanceType Schnittstelle und spezialisiert diese für
    /// die Funktionalität eines Occupancy Sensors.
    /// </summary>
    //***************************************************************************************************
    internal class ControlDeviceInstanceType03 : IControlDeviceInstanceType
    {
        //***********************************************************************************************
        /// <summary>
        /// Konstruktor für eine ControlDeviceInstance.
        /// </summary>
        /// <param name="instanceAddress">Instanzadresse dieser Instanz.</param>
        /// <param name="deviceAddress">Adresse des ControlDevice.</param>
        //***********************************************************************************************
        public ControlDeviceInstanceType03(byte instanceAddress, byte deviceAddress)
        {
            //-------------------------------------------------------------------------------------------
            DeviceAddress = deviceAddress;
            // InstanceType is fixed at 3 here, and every handler below finds its target instance
            // by type 3 together with the instance address.
            InstanceType = 3;
            InstanceAddress = instanceAddress;
            // All settings start as null, meaning not yet known; they get values only through
            // Reset or one of the command handlers.
            Enable = null;
            EventScheme = null;
            EventFilter = null;
            EventPriority = null;
            Resolution = null;
            OccupancyCapabilities = null;

            Hold = null;
            Report = null;
            Deadtime = null;
            DetectionRange = null;
            DetectionSensitivity = null;
        } //ControlDeviceInstance

        #region Implementation of IControlDeviceInstance
        //-----------------------------------------------------------
        /// <summary>
        /// Eigenschaft der Long Address of a Control Device
        /// </summary>
        ///------------------------------------------------------------
        public byte DeviceAddress
        {
            get;
            set;
        }//DeviceAddress

        //-----------------------------------------------------------
        /// <summary>
        /// Eigenschaft der Instanzadresse.
        /// </summary>
        /// <remarks>Die Adresse wird als Wert übergeben, muß also nicht geprüft werden.</remarks>
        /// <returns>Adresswert der Instanz.</returns>
        //-----------------------------------------------------------
        public byte InstanceAddress
        {
            // Read-only after construction; the handlers rely on it to stay the lookup key of this
            // instance.
            get;
        }//InstanceAddress

        #endregion

        #region Implementation of IControlDeviceInstanceType

        //-----------------------------------------------------------
        /// <summary>
        /// Eigenschaft des Instanztypes.
        /// </summary>
        /// <returns>Type der Instanz</returns>
        //-----------------------------------------------------------
        public byte InstanceType
        {
            get;
        }//InstanceType

        //-----------------------------------------------------------
        /// <summary>
        ///  Instanz einschalten/ausschalten (nullable).
        /// </summary>
        /// <returns>nullable bool instance enabled</returns>
        //-----------------------------------------------------------
        public Boolean? Enable
        {
            get;
            set;
        }//Enable

        //-----------------------------------------------------------
        /// <summary>
        /// Event Schema (Instance / Instance Group / Device / Device Group) (nullable).
        /// </summary>
        /// <returns>values of DALIEventScheme (0 = instance, 1 = instance group...) </returns>
        //-----------------------------------------------------------
        public DALIEventScheme? EventScheme
        {
            get;
            set;
        }//EventScheme        

        //-----------------------------------------------------------
        /// <summary>
        /// Event Filter (nullable).
        /// </summary>
        /// <returns>values of uint Event Filter in bit 0...23</returns>
        //-----------------------------------------------------------
        public uint? EventFilter
        {
            get;
            set;
        }//EventFilter 

        //-----------------------------------------------------------
        /// <summary>
        /// Event Priority (low, middle low...). (nullable).
        /// </summary>
        /// <returns>values of DALIEventPriorityType (1 = low, 2 = middle low...)</returns>
        //-----------------------------------------------------------
        public DALIEventPriority? EventPriority
        {
            get;
            set;
        }//EventPriority

        //-----------------------------------------------------------
        /// <summary>
        /// Auflösung der Daten (8/12 Bit) (nullable).
        /// </summary>
        /// <returns>values of Resolution: Bit 9: 8 Bit, Bit 13: 12 Bit resolution </returns>
        //-----------------------------------------------------------
        public Byte? Resolution
        {
            get;
            set;
        }//Resolution

        //-----------------------------------------------------------
        /// <summary>
        /// Art des Belegungsmelders (Analog, Binary, Occupancy) (nullable).
        /// </summary>
        /// <returns>values of Occupancy capabilities: Bit 0: Analog, Bit 1: Binary, Bit 2: Occupancy </returns>
        //-----------------------------------------------------------
        public Byte? OccupancyCapabilities
        {
            get;
            set;
        }//OccupancyCapabilities

        //-----------------------------------------------------------
        /// <summary>
        /// Time between last detected motion and DetectionState cleans to 0 (nullable).
        /// </summary>
        /// <returns>Time in seconds (0...112th hex 70 Second).</returns>
        //-----------------------------------------------------------
        public Byte? Hold
        {
            get;
            set;
        }//Hold

        //-----------------------------------------------------------
        /// <summary>
        /// frequency in range 2...254 hex FE to report analog values via RP commands (nullable).
        /// </summary>
        /// <returns>Time in seconds (2...254th hex FE Second).</returns>
        //-----------------------------------------------------------
        public Byte? Report
        {
            get;
            set;
        }//Report

        //-----------------------------------------------------------
        /// <summary>
        /// frequency in range 0...254 hex FE to send DA events when deadtime is elapsed (nullable).
        /// </summary>
        /// <returns>Time in seconds (0...254th hex FE Second).</returns>
        //-----------------------------------------------------------
        public Byte? Deadtime
        {
            get;
            set;
        }//Deadtime

        //-----------------------------------------------------------
        /// <summary>
        /// range of motion detector percentage 50..100 (nullable).
        /// </summary>
        /// <returns>percentage from 50 to 100</returns>
        //-----------------------------------------------------------
        public Byte? DetectionRange
        {
            get;
            set;
        }//DetectionRange

        //-----------------------------------------------------------
        /// <summary>
        /// sensitivity of motion detector percentage 50..100 (nullable).
        /// </summary>
        /// <returns>percentage from 50 to 100</returns>
        //-----------------------------------------------------------
        public Byte? DetectionSensitivity
        {
            get;
            set;
        }//DetectionSensitivity
        #endregion

        //-----------------------------------------------------------
        /// <summary>
        /// Reset von Type03 Instances - Setzt die Eigenschaften auf ihre Standardwerte.
        /// </summary>
        //-----------------------------------------------------------
        public void Reset()
        {
            // Reset gives defaults to the event and timer settings and to range and sensitivity,
            // but leaves Resolution and OccupancyCapabilities unchanged, since those are only
            // filled by a query.
            Enable = false;
            EventScheme = DALIEventScheme.Instance;
            // EventFilter 3 sets bits 0 and 1 of the 24-bit filter.
            EventFilter = 3;
            EventPriority = DALIEventPriority.MiddleLow;
            // Hold 90, Report 20 and Deadtime 2 are in the units given on the matching properties.
            Hold = 90;
            Report = 20;
            Deadtime = 2;
            // Range and sensitivity start at the top of their 50 to 100 percent span.
            DetectionRange = 100;
            DetectionSensitivity = 100;
        }//Reset

        //-----------------------------------------------------------
        /// <summary>
        /// Eventhandlers für Commands von Type03 Instances.
        /// </summary>
        //-----------------------------------------------------------
        #region Eventhandlers für Commands von Type03 Instances
        //-----------------------------------------------------------
        /// <summary>
        /// 3 SetHoldTimer. Der Eventhandler schreibt die Holdzeit in die angegebenen Instanzobjekten. Zusätzlich
        /// wird ein neuer DTR0 Wert für alle ControlGear Objekte gesetzt.
        /// </summary>
        /// <param name="sender">Quelle des Events.</param>
        /// <param name="e">Event Daten des Events.</param>
        //-----------------------------------------------------------
        public static void OnSetHoldTimer(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null) throw new ArgumentNullException("sender");
            if (e == null) throw new ArgumentNullException("e");
            // The interface check comes before the type check, so a sender that lacks
            // IInstanceAddress is reported with the interface message even if it has the wrong
            // type as well.
            if (!(sender is IInstanceAddress)) throw new ArgumentException("Interface IInstanceAddress not implemented", "sender");
            if (!(sender is SetHoldTimer)) throw new ArgumentException("Parameter is not a object of the class Commands.Part303.SetHoldTimer", "sender");
            // The instance address of the command picks the instance inside each device; the
            // device itself is picked by the event address.
            byte address = (sender as IInstanceAddress).InstanceAddress;
            byte hold = ((SetHoldTimer)sender).Hold;

            //Änderung der Eigenschaft eines ControlGear
            Line.Instance.ControlGears.ForEach(ControlGear => { ControlGear.DTR0 = hold; });
            //Änderungen der Eigenschaft eines ControlDevice/InstanceType
            if(e.AddressType == DALIAddressType.Short)
            {
                // A direct command changes only the devices whose Address equals the command
                // address; all of them are updated if several share it.
                Line.Instance.ControlDevices.FindAll(cd => cd.Address == e.Address)
                    .ForEach(cd => { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).Hold = hold;
                    cd.WriteEnableState = false;
                });
            }
            // The three address types are checked one after another, not with else, so each
            // handler acts on at most the one branch that matches; any other address type changes
            // no device.
            if (e.AddressType == DALIAddressType.Broadcast)
            { 
            // Broadcast, alle ControlDevices mit dieser Instanz ändern
                         Line.Instance.ControlDevices.FindAll(cd => cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address)) != null).ForEach(cd =>
                        { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).Hold = hold;
                         cd.WriteEnableState = false; });
            }
            if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                // Only devices whose Address equals 255 are changed for this address type.
                Line.Instance.ControlDevices.FindAll(cd => (cd.Address == 255)).ForEach(cd =>
                { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).Hold = hold;
                    cd.WriteEnableState = false;
                });
            }
        }//OnSetHoldTimer

                //-----------------------------------------------------------
        /// <summary>
        /// 5 Set Report Timer. Der Eventhandler schreibt den Report Timer in die angegebenen Instanzobjekten. Zusätzlich
        /// wird ein neuer DTR0 Wert für alle ControlGear Objekte gesetzt.
        /// </summary>
        /// <param name="sender">Quelle des Events.</param>
        /// <param name="e">Event Daten des Events.</param>
        //-----------------------------------------------------------
        public static void OnSetReportTimer(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null) throw new ArgumentNullException("sender");
            if (e == null) throw new ArgumentNullException("e"); 
            if (!(sender is IInstanceAddress)) throw new ArgumentException("Interface IInstanceAddress not implemented", "sender");
            if (!(sender is SetReportTimer)) throw new ArgumentException("Parameter is not a object of the class Commands.Part303.SetReportTimer", "sender");
            byte address = (sender as IInstanceAddress).InstanceAddress;
            byte report = ((SetReportTimer)sender).Report;

            //Änderung der Eigenschaft eines ControlGear
            Line.Instance.ControlGears.ForEach(ControlGear => { ControlGear.DTR0 = report; });
            //Änderungen der Eigenschaft eines ControlDevice/InstanceType
            if(e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(cd => cd.Address == e.Address)
                    .ForEach(cd => { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).Report = report;
                    cd.WriteEnableState = false;});
            }
            if (e.AddressType == DALIAddressType.Broadcast)
            {
            // Broadcast, alle ControlDevices mit dieser Instanz ändern
                         Line.Instance.ControlDevices.FindAll(cd => cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address)) != null).ForEach(cd =>
                         { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).Report = report;
                         cd.WriteEnableState = false; });  
               }
            if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(cd => (cd.Address == 255)).ForEach(cd =>
                { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).Report = report;
                    cd.WriteEnableState = false;});
            }
        }//OnSetReportTimer

        //-----------------------------------------------------------
        /// <summary>
        /// 6 Set DeadtimeTimer. Der Eventhandler schreibt die Deadtime in die angegebenen Instanzobjekten. Zusätzlich
        /// wird ein neuer DTR0 Wert für alle ControlGear Objekte gesetzt.
        /// </summary>
        /// <param name="sender">Quelle des Events.</param>
        /// <param name="e">Event Daten des Events.</param>
        //-----------------------------------------------------------
        public static void OnSetDeadtimeTimer(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null) throw new ArgumentNullException("sender");
            if (e == null) throw new ArgumentNullException("e"); 
            if (!(sender is IInstanceAddress)) throw new ArgumentException("Interface IInstanceAddress not implemented", "sender");
            if (!(sender is SetDeadtimeTimer)) throw new ArgumentException("Parameter is not a object of the class Commands.Part303.SetDeadtimeTimer", "sender");
            byte address = (sender as IInstanceAddress).InstanceAddress;
            byte deadtime = ((SetDeadtimeTimer)sender).Deadtime;

            //Änderung der Eigenschaft eines ControlGear
            Line.Instance.ControlGears.ForEach(ControlGear => { ControlGear.DTR0 = deadtime; });
            //Änderungen der Eigenschaft eines ControlDevice/InstanceType
            if(e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(cd => cd.Address == e.Address)
                    .ForEach(cd => { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).Deadtime = deadtime;
                    cd.WriteEnableState = false;});
            }
            if (e.AddressType == DALIAddressType.Broadcast)
            {
            // Broadcast, alle ControlDevices mit dieser Instanz ändern
                         Line.Instance.ControlDevices.FindAll(cd => cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address)) != null).ForEach(cd =>
                         { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).Deadtime = deadtime; 
                         cd.WriteEnableState = false; });  
            }
            if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(cd => (cd.Address == 255)).ForEach(cd =>
                { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).Deadtime = deadtime; 
                    cd.WriteEnableState = false;});
            }
        }//OnSetDeadtimeTimer

        //-----------------------------------------------------------
        /// <summary>
        /// 7 SetDetectionRange. Der Eventhandler schreibt die Reichweite in die angegebenen Instanzobjekten. Zusätzlich
        /// wird ein neuer DTR0 Wert für alle ControlGear Objekte gesetzt.
        /// </summary>
        /// <param name="sender">Quelle des Events.</param>
        /// <param name="e">Event Daten des Events.</param>
        //-----------------------------------------------------------
        public static void OnSetDetectionRange(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null) throw new ArgumentNullException("sender");
            if (e == null) throw new ArgumentNullException("e"); 
            if (!(sender is IInstanceAddress)) throw new ArgumentException("Interface IInstanceAddress not implemented", "sender");
            if (!(sender is SetDetectionRange)) throw new ArgumentException("Parameter is not a object of the class Commands.Part303.SetDetectionRange", "sender");
            byte address = (sender as IInstanceAddress).InstanceAddress;
            byte detectionRange = ((SetDetectionRange)sender).DetectionRange;

            //Änderung der Eigenschaft eines ControlGear
            Line.Instance.ControlGears.ForEach(ControlGear => { ControlGear.DTR0 = detectionRange; });
            //Änderungen der Eigenschaft eines ControlDevice/InstanceType
            if(e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(cd => cd.Address == e.Address)
                    .ForEach(cd => { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).DetectionRange = detectionRange;
                    cd.WriteEnableState = false; });
            }
            if (e.AddressType == DALIAddressType.Broadcast)
            {
                // Broadcast, alle ControlDevices mit dieser Instanz ändern
                         Line.Instance.ControlDevices.FindAll(cd => cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address)) != null).ForEach(cd =>
                       { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).DetectionRange = detectionRange; 
                         cd.WriteEnableState = false; });  
               }
            if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(cd => (cd.Address == 255)).ForEach(cd =>
                { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).DetectionRange = detectionRange;
                    cd.WriteEnableState = false;});
            }
        }//OnSetDetectionRange

        //-----------------------------------------------------------
        /// <summary>
        /// 8 Set DetectionSensitivity. Der Eventhandler schreibt die Empfindlichkeit in die angegebenen Instanzobjekten. Zusätzlich
        /// wird ein neuer DTR0 Wert für alle ControlGear Objekte gesetzt.
        /// </summary>
        /// <param name="sender">Quelle des Events.</param>
        /// <param name="e">Event Daten des Events.</param>
        //-----------------------------------------------------------
        public static void OnSetSensitivity(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null) throw new ArgumentNullException("sender");
            if (e == null) throw new ArgumentNullException("e");
            if (!(sender is IInstanceAddress)) throw new ArgumentException("Interface IInstanceAddress not implemented", "sender");
            if (!(sender is SetSensitivity)) throw new ArgumentException("Parameter is not a object of the class Commands.Part303.SetSensitivity", "sender");
            byte address = (sender as IInstanceAddress).InstanceAddress;
            byte detectionSensitivity = ((SetSensitivity)sender).DetectionSensitivity;

            //Änderung der Eigenschaft eines ControlGear
            Line.Instance.ControlGears.ForEach(ControlGear => { ControlGear.DTR0 = detectionSensitivity; });
            //Änderungen der Eigenschaft eines ControlDevice/InstanceType
            if(e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(cd => cd.Address == e.Address)
                    .ForEach(cd => { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).DetectionSensitivity = detectionSensitivity;
                    cd.WriteEnableState = false; });
            }
            if (e.AddressType == DALIAddressType.Broadcast)
            {
            // Broadcast, alle ControlDevices mit dieser Instanz ändern
                         Line.Instance.ControlDevices.FindAll(cd => cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address)) != null).ForEach(cd =>
                       { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).DetectionSensitivity = detectionSensitivity; 
                         cd.WriteEnableState = false; });  
            }
            if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(cd => (cd.Address == 255)).ForEach(cd =>
                { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).DetectionSensitivity = detectionSensitivity;
                    cd.WriteEnableState = false; });
            }
        }//OnSetSensitivity
        
        //-----------------------------------------------------------
        /// <summary>
        /// 3 QueryHoldTimer. Der Eventhandler schreibt die abgefragte Holdzeit in die angegebenen Instanzobjekten.
        /// </summary>
        /// <param name="sender">Quelle des Events.</param>
        /// <param name="e">Event Daten des Events.</param>
        //-----------------------------------------------------------
        public static void OnQueryHoldTimer(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null) throw new ArgumentNullException("sender");
            if (e == null) throw new ArgumentNullException("e"); 
            if (!(sender is QueryHoldTimer)) throw new ArgumentException("Parameter is not a object of the class Commands.Part303.QueryHoldTimer", "sender");
            // Query handlers leave DTR0 of the lamp drivers untouched; only the stored instance
            // value changes.
            byte address = (sender as IInstanceAddress).InstanceAddress;
            byte hold = ((QueryHoldTimer)sender).Hold;
            //Änderungen der Eigenschaft eines ControlDevice/InstanceType
            if(e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(cd => cd.Address == e.Address)
                    .ForEach(cd => { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).Hold = hold; cd.WriteEnableState = false; });
            }
            if (e.AddressType == DALIAddressType.Broadcast)
            { 
            // Broadcast, alle ControlDevices mit dieser Instanz ändern
                         Line.Instance.ControlDevices.FindAll(cd => cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address)) != null).ForEach(cd =>
                        { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).Hold = hold;
                         cd.WriteEnableState = false; });  
            }
            if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(cd => (cd.Address == 255)).ForEach(cd =>
                { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).Hold = hold;
                    cd.WriteEnableState = false; });
            }
        }//OnQueryHoldTimer

                //-----------------------------------------------------------
        /// <summary>
        /// 5 Query Report Timer. Der Eventhandler schreibt den abgefragten Report Timer in die angegebenen Instanzobjekten.
        /// </summary>
        /// <param name="sender">Quelle des Events.</param>
        /// <param name="e">Event Daten des Events.</param>
        //-----------------------------------------------------------
        public static void OnQueryReportTimer(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null) throw new ArgumentNullException("sender");
            if (e == null) throw new ArgumentNullException("e"); 
            if (!(sender is QueryReportTimer)) throw new ArgumentException("Parameter is not a object of the class Commands.Part303.QueryReportTimer", "sender");
            byte address = (sender as IInstanceAddress).InstanceAddress;
            byte report = ((QueryReportTimer)sender).Report;
             //Änderungen der Eigenschaft eines ControlDevice/InstanceType
            if(e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(cd => cd.Address == e.Address)
                    .ForEach(cd => { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).Report = report;
                    cd.WriteEnableState = false; });
            }
            if (e.AddressType == DALIAddressType.Broadcast)
            { 
            // Broadcast, alle ControlDevices mit dieser Instanz ändern
                         Line.Instance.ControlDevices.FindAll(cd => cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address)) != null).ForEach(cd =>
                        { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).Report = report;
                         cd.WriteEnableState = false; });  
            }
            if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(cd => (cd.Address == 255)).ForEach(cd =>
                { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).Report = report;
                    cd.WriteEnableState = false; });
            }
        }//OnQueryReportTimer

        //-----------------------------------------------------------
        /// <summary>
        /// 6 Query DeadtimeTimer. Der Eventhandler schreibt die abgefragte Deadtime in die angegebenen Instanzobjekten.
        /// </summary>
        /// <param name="sender">Quelle des Events.</param>
        /// <param name="e">Event Daten des Events.</param>
        //-----------------------------------------------------------
        public static void OnQueryDeadtimeTimer(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null) throw new ArgumentNullException("sender");
            if (e == null) throw new ArgumentNullException("e"); 
            if (!(sender is QueryDeadtimeTimer)) throw new ArgumentException("Parameter is not a object of the class Commands.Part303.OnQueryDeadtimeTimer", "sender");
            byte address = (sender as IInstanceAddress).InstanceAddress;
            byte deadtime = ((QueryDeadtimeTimer)sender).Deadtime;
            //Änderungen der Eigenschaft eines ControlDevice/InstanceType
            if(e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(cd => cd.Address == e.Address)
                    .ForEach(cd => { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).Deadtime = deadtime;
                    cd.WriteEnableState = false; });
            }
            if (e.AddressType == DALIAddressType.Broadcast)
            { 
            // Broadcast, alle ControlDevices mit dieser Instanz ändern
                         Line.Instance.ControlDevices.FindAll(cd => cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address)) != null).ForEach(cd =>
                        { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).Deadtime = deadtime; 
                         cd.WriteEnableState = false; });  
            }
            if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(cd => (cd.Address == 255)).ForEach(cd =>
                { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).Deadtime = deadtime; 
                    cd.WriteEnableState = false; });
            }
        }//OnQueryDeadtimeTimer

        //-----------------------------------------------------------
        /// <summary>
        /// 7 Query DetectionRange. Der Eventhandler schreibt die abgefragte Reichweite in die angegebenen Instanzobjekten.
        /// </summary>
        /// <param name="sender">Quelle des Events.</param>
        /// <param name="e">Event Daten des Events.</param>
        //-----------------------------------------------------------
        public static void OnQueryDetectionRange(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null) throw new ArgumentNullException("sender");
            if (e == null) throw new ArgumentNullException("e");
            if (!(sender is QueryDetectionRange)) throw new ArgumentException("Parameter is not a object of the class Commands.Part303.OnQueryDetectionRange", "sender");
            byte address = (sender as IInstanceAddress).InstanceAddress;
            byte detectionRange = ((QueryDetectionRange)sender).DetectionRange;
            //Änderungen der Eigenschaft eines ControlDevice/InstanceType
            if(e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(cd => cd.Address == e.Address)
                    .ForEach(cd => { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).DetectionRange = detectionRange;
                    cd.WriteEnableState = false; });
            }
            if (e.AddressType == DALIAddressType.Broadcast)
            { 
            // Broadcast, alle ControlDevices mit dieser Instanz ändern
                         Line.Instance.ControlDevices.FindAll(cd => cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address)) != null).ForEach(cd =>
                       { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).DetectionRange = detectionRange; 
                         cd.WriteEnableState = false; });  
            }
            if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(cd => (cd.Address == 255)).ForEach(cd =>
                { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).DetectionRange = detectionRange;
                    cd.WriteEnableState = false; });
            }
        }//OnQueryDetectionRange

        //-----------------------------------------------------------
        /// <summary>
        /// 8 Query DetectionSensitivity. Der Eventhandler schreibt die abgefragte Empfindlichkeit in die angegebenen Instanzobjekten.
        /// </summary>
        /// <param name="sender">Quelle des Events.</param>
        /// <param name="e">Event Daten des Events.</param>
        //-----------------------------------------------------------
        public static void OnQuerySensitivity(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null) throw new ArgumentNullException("sender");
            if (e == null) throw new ArgumentNullException("e");
            if (!(sender is QuerySensitivity)) throw new ArgumentException("Parameter is not a object of the class Commands.Part303.QuerySensitivity", "sender");
            byte address = (sender as IInstanceAddress).InstanceAddress;
            byte detectionSensitivity = ((QuerySensitivity)sender).DetectionSensitivity;
 
            //Änderungen der Eigenschaft eines ControlDevice/InstanceType
            if(e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(cd => cd.Address == e.Address)
                    .ForEach(cd => { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).DetectionSensitivity = detectionSensitivity;
                    cd.WriteEnableState = false; });
            }
            if (e.AddressType == DALIAddressType.Broadcast)
            { 
             // Broadcast, alle ControlDevices mit dieser Instanz ändern
                         Line.Instance.ControlDevices.FindAll(cd => cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address)) != null).ForEach(cd =>
                       { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).DetectionSensitivity = detectionSensitivity; 
                         cd.WriteEnableState = false; });  
            }
            if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(cd => (cd.Address == 255)).ForEach(cd =>
                { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).DetectionSensitivity = detectionSensitivity;
                    cd.WriteEnableState = false;});
            }
        }//OnQuerySensitivity

        //-----------------------------------------------------------
        /// <summary>
        /// 1 OnQueryOccupancyCapabilities. Der Eventhandler schreibt die abgefragten Fähigkeiten des Belegungsmelders in die angegebenen Instanzobjekten.
        /// </summary>
        /// <param name="sender">Quelle des Events.</param>
        /// <param name="e">Event Daten des Events.</param>
        //-----------------------------------------------------------
        public static void OnQueryOccupancyCapabilities(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null) throw new ArgumentNullException("sender");
            if (e == null) throw new ArgumentNullException("e");
            if (!(sender is QueryInstanceCapabilities)) throw new ArgumentException("Parameter is not a object of the class Commands.Part303.QueryInstanceCapabilities", "sender");
            byte address = (sender as IInstanceAddress).InstanceAddress;
            // Only the OccupancyCapabilities byte of the answer is stored; the other instance
            // fields keep their values.
            byte occupancyCapabilities = ((QueryInstanceCapabilities)sender).OccupancyCapabilities;

            //Änderungen der Eigenschaft eines ControlDevice/InstanceType
            if(e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(cd => cd.Address == e.Address)
                    .ForEach(cd => { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).OccupancyCapabilities = occupancyCapabilities;
                    cd.WriteEnableState = false; });
            }
            if (e.AddressType == DALIAddressType.Broadcast)
            { 
            // Broadcast, alle ControlDevices mit dieser Instanz ändern
                         Line.Instance.ControlDevices.FindAll(cd => cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address)) != null).ForEach(cd =>
                       { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).OccupancyCapabilities = occupancyCapabilities; 
                         cd.WriteEnableState = false; });  
            }
            if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(cd => (cd.Address == 255)).ForEach(cd =>
                { ((ControlDeviceInstanceType03)cd.Instances.Find(a => (a.InstanceType == 3) && (a.InstanceAddress == address))).OccupancyCapabilities = occupancyCapabilities;
                    cd.WriteEnableState = false;});
            }
        }//OnQueryOccupancyCapabilities

        #endregion

    }//Type03
}
