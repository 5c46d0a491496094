/*
 * Keeps an in-memory mirror of each control gear on the line and updates it when commands have
 * executed; the shared list Line.Instance.ControlGears holds the gears every handler works on. A
 * new gear starts with every value unknown (null) and the unaddressed address 255. Each static
 * handler receives the executed command as sender and an argument object with the address type and
 * address. It selects the affected gears and applies the command: level commands move ActualLevel
 * between MinLevel and MaxLevel, set commands copy a value into a field and often into DTR0, and
 * query handlers store the answer the command carries. Memory writes need WriteEnableState, which
 * EnableWriteMemory sets and most other handlers reset on the gears they address, so a write
 * sequence must follow the enable directly.
 */
using AldeLio.Commands.Part102;
using System;
using System.Collections.Generic;

namespace AldeLio.Model
{
    /// <summary>
    /// Geräteelement im Modell
    /// </summary>
    internal class ControlGear
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ControlGear()
        {
            // 255 is the address the BroadcastUnaddr branches select on, and OnSetShortAddress
            // never assigns it, so a new gear counts as unaddressed until it receives a short
            // address.
            this.Address = 255;
            // NewAddress is a short, so it can hold -1, a value no byte address can take; no
            // handler in this class reads or writes it.
            this.NewAddress = -1;

            // Null means the model has not learned the value yet. The handlers compare nullable
            // values, and such a comparison is false whenever either side is null, so a level
            // change that tests a null value leaves the gear as it is until a set or query handler
            // fills the value in.
            this.ActualLevel = null;
            this.MaxLevel = null;
            this.MinLevel = null;
            this.FadeRate = null;
            this.FadeTime = null;
            this.ExtendedFadeTimeBase = null;
            this.ExtendedFadeTimeMultiplier = null;
            this.PowerOnLevel = null;
            this.SystemFailureLevel = null;
            this.DTR0 = null;
            this.DTR1 = null;
            this.DTR2 = null;
            this.PhysicalMinimum = null;
            this.Status = null;
            this.LightSourceTypes = null;
            this.VersionMajor = null;
            this.VersionMinor = null;
            // Memory writes stay off until OnEnableWriteMemory sets this flag to true.
            this.WriteEnableState = false;

            // Empty until device types are added elsewhere; Reset and OnSetShortAddress walk this
            // list and do nothing when it is empty.
            this.DeviceTypes = new List<IControlGearDeviceType>();

            // Sixteen membership flags, indexed by group number 0 to 15. The group selection in
            // every handler tests == true, so a null entry (membership unknown) never matches a
            // group-addressed command, and neither does false.
            this.Groups = new List<bool?>() { null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null };

            // Sixteen scene levels indexed by scene number 0 to 15; OnGoToScene only applies
            // values below 255, so these null entries are skipped as well.
            this.Scenes = new List<byte?>() { null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null };

            // 256 banks of 256 slots each, 65,536 null entries in all, so any byte bank number and
            // any byte offset from OnWriteMemoryLocation points at an existing slot.
            this.MemoryBanks = new List<List<byte?>>();

            for (int i = 0; i <= 255; i++)
            {
                List<byte?> memoryBank = new List<byte?>();

                // Every bank is filled to its full length up front because a List only accepts
                // index assignment at positions that already exist; OnWriteMemoryLocation and
                // ResetMemoryBank assign by position and never call Add.
                for (int k = 0; k <= 255; k++)
                {
                    memoryBank.Add(null);
                }

                this.MemoryBanks.Add(memoryBank);
            }
        }

        /// <summary>
        /// Device Types die das Geraet unterstuetzt
        /// </summary>
        public List<IControlGearDeviceType> DeviceTypes { get; set; }

        /// <summary>
        /// Short Adresse des Geraetes
        /// </summary>
        public byte Address { get; set; }
        /// <summary>
        /// Neue Short Adresse des Geraetes
        /// </summary>
        public short NewAddress { get; set; }

        /// <summary>
        /// Aktuelles Licht Level
        /// </summary>
        private byte? actualLevel;

        /// <summary>
        /// Aktuelles Licht Level
        /// </summary>
        public byte? ActualLevel
        {
            get
            {
                return this.actualLevel;
            }

            set
            {
                // Switching to 0 stores the level that was active before, so GoToLastActiveLevel
                // can restore it. Setting 0 while already at 0, or from an unknown level, keeps
                // the stored level.
                if (value == 0 && this.actualLevel > 0)
                {
                    // Example: a gear at 120 receives Off, so this line stores 120 before the
                    // level becomes 0. Apart from this setter, LastActiveLevel is only written by
                    // Reset and through its own public setter.
                    this.LastActiveLevel = this.actualLevel;
                }

                // The assignment comes after the check, so the comparison above still reads the
                // old level.
                this.actualLevel = value;
            }
        }

        /// <summary>
        /// Zuletzt aktives Licht Level
        /// </summary>
        public byte? LastActiveLevel { get; set; }

        /// <summary>
        /// Maximales Licht Level
        /// </summary>
        public byte? MaxLevel { get; set; }
        /// <summary>
        /// Minimales Licht Level
        /// </summary>
        public byte? MinLevel { get; set; }
        /// <summary>
        /// Fadegeschwindigkeit
        /// </summary>
        public DALIFadeRate? FadeRate { get; set; }
        /// <summary>
        /// Fadezeit
        /// </summary>
        public DALIFadeTime? FadeTime { get; set; }
        /// <summary>
        /// Erweiterte Fadezeit Basis
        /// </summary>
        public DALIExtendedFadeTimeBase? ExtendedFadeTimeBase { get; set; }
        /// <summary>
        /// Erweiterte Fadezeit Multiplikator
        /// </summary>
        public DALIExtendedFadeTimeMultiplier? ExtendedFadeTimeMultiplier { get; set; }
        /// <summary>
        /// Einschaltlevel
        /// </summary>
        public byte? PowerOnLevel { get; set; }
        /// <summary>
        /// Systemfehlerlevel
        /// </summary>
        public byte? SystemFailureLevel { get; set; }
        /// <summary>
        /// DTR0 Register
        /// </summary>
        public byte? DTR0 { get; set; }
        /// <summary>
        /// DTR1 Register
        /// </summary>
        public byte? DTR1 { get; set; }
        /// <summary>
        /// DTR2 Register
        /// </summary>
        public byte? DTR2 { get; set; }
        /// <summary>
        /// Physikalisches Minimumlevel
        /// </summary>
        public byte? PhysicalMinimum { get; set; }
        /// <summary>
        /// Statusinformation
        /// </summary>
        public byte? Status { get; set; }
        /// <summary>
        /// Lichtquellentypen
        /// </summary>
        public byte?[] LightSourceTypes { get; set; }
        /// <summary>
        /// Hauptversionsnummer
        /// </summary>
        public byte? VersionMajor { get; set; }
        /// <summary>
        /// Nebenversionsnummer
        /// </summary>
        public byte? VersionMinor { get; set; }

        /// <summary>
        /// GTIN
        /// </summary>
        public UInt64? GTIN
        {
            get
            {
                try
                {   
                    // The value is built from bank 0, offsets 3 to 8. If any of these six slots is
                    // still unknown, the result is null instead of a partly filled number. This
                    // also happens after ResetMemoryBank has cleared bank 0.
                    if (this.MemoryBanks[0][8] == null || this.MemoryBanks[0][7] == null || this.MemoryBanks[0][6] == null || this.MemoryBanks[0][5] == null || this.MemoryBanks[0][4] == null || this.MemoryBanks[0][3] == null)
                    {
                        return null;
                    }

                    // The bytes go in reverse, offset 8 first, and the two top bytes stay zero. On
                    // a little-endian machine, BitConverter therefore reads offset 3 as the most
                    // significant byte of a 48-bit value. Example: offsets 3 to 8 holding 0, 0, 0,
                    // 0, 1, 2 give 0x0102, which is 258.
                    byte[] gtin = new byte[8];
                    gtin[0] = (byte)this.MemoryBanks[0][8];
                    gtin[1] = (byte)this.MemoryBanks[0][7];
                    gtin[2] = (byte)this.MemoryBanks[0][6];
                    gtin[3] = (byte)this.MemoryBanks[0][5];
                    gtin[4] = (byte)this.MemoryBanks[0][4];
                    gtin[5] = (byte)this.MemoryBanks[0][3];
                    gtin[6] = 0;
                    gtin[7] = 0;

                    return BitConverter.ToUInt64(gtin, 0);
                }
                catch
                {
                    // Any exception while reading gives null instead of escaping the getter, for
                    // example when MemoryBanks was replaced through its public setter by a list
                    // too short for bank 0 or offset 8.
                    return null;
                }
            }
        }

        /// <summary>
        /// Schreibzugriff aktiviert
        /// </summary>
        public bool? WriteEnableState { get; set; }

        /// <summary>
        /// Zugeordnete Gruppen
        /// </summary>
        public List<bool?> Groups { get; set; }

        /// <summary>
        /// Szenen Licht Level
        /// </summary>
        public List<byte?> Scenes { get; set; }

        /// <summary>
        /// Memory Banks
        /// </summary>
        public List<List<byte?>> MemoryBanks { get; set; }

        /// <summary>
        /// Geraetetreiber zuruecksetzen
        /// </summary>
        private void Reset()
        {
            // Puts the gear back to fixed defaults: levels of 254, minimum unknown, registers at
            // zero, member of no group and every scene at 255. Address, NewAddress, the version
            // fields, LightSourceTypes and MemoryBanks keep their values; memory is only cleared
            // through ResetMemoryBank. The level is set through the ActualLevel property, and 254
            // is not 0, so the setter does not touch LastActiveLevel here.
            this.ActualLevel = 254;
            this.MaxLevel = 254;
            // MinLevel becomes null, not a number. Until SetMinLevel or QueryMinLevel supplies a
            // value, Down, StepDown, StepDownAndOff and DirectArcPowerControl compare against
            // null, get false and leave the level alone. RecallMinLevel copies the null and so
            // makes ActualLevel unknown.
            this.MinLevel = null;
            this.FadeRate = DALIFadeRate.N045StepsPerSec;
            this.FadeTime = DALIFadeTime.Disabled;
            this.ExtendedFadeTimeBase = DALIExtendedFadeTimeBase.Base01;
            this.ExtendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Disabled;
            this.PowerOnLevel = 254;
            this.SystemFailureLevel = 254;
            this.DTR0 = 0;
            this.DTR1 = 0;
            this.DTR2 = 0;
            this.PhysicalMinimum = null;
            this.Status = null;
            this.WriteEnableState = false;
            // Each device type resets its own state as well; with an empty DeviceTypes list this
            // step does nothing.
            this.DeviceTypes.ForEach(b => { b.Reset(); });
            // New list objects replace the old ones instead of having their entries overwritten,
            // so a reference to the previous Groups or Scenes list held elsewhere keeps the old
            // values.
            this.Groups = new List<bool?>() { false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false };
            this.Scenes = new List<byte?>() { 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255 };
            // This runs after MaxLevel has been set, so it copies 254. Reading MaxLevel before
            // that assignment would copy the gear's previous maximum instead.
            this.LastActiveLevel = this.MaxLevel;
        }

        /// <summary>
        /// Memory Bank loeschen
        /// </summary>
        /// <param name="memoryBank">Bank</param>
        private void ResetMemoryBank(byte memoryBank)
        {
            // Bank 0 clears all 256 banks, not only bank 0; any other number clears just that
            // bank. Example: 2 sets MemoryBanks[2][0] through MemoryBanks[2][255] to null and
            // leaves banks 0, 1 and 3 to 255 as they were.
            if (memoryBank == 0)
            {
                for (int i = 0; i <= 255; i++)
                {
                    for (int k = 0; k <= 255; k++)
                    {
                        this.MemoryBanks[i][k] = null;
                    }
                }
            }
            else
            {
                // memoryBank is a byte and the constructor creates 256 banks, so every number from
                // 1 to 255 names an existing bank.
                for (int i = 0; i <= 255; i++)
                {
                    this.MemoryBanks[memoryBank][i] = null;
                }
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "RecallMaxLevel" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnRecallMaxLevel(object sender, CommandExecutedEventArgs e)
        {
            // Both arguments must be non-null. The checks run before any gear is touched, so a
            // call that throws here leaves the model unchanged. Every handler below starts with
            // the same two checks.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // This handler shows the selection scheme that most of the following handlers repeat.
            // Short selects gears whose Address equals e.Address. Group selects gears whose Groups
            // entry at e.Address is true. Broadcast takes every gear, and BroadcastUnaddr takes
            // the gears still at address 255. Any other address type matches no branch and changes
            // nothing.
            if (e.AddressType == DALIAddressType.Short)
            {
                // FindAll returns a new list before ForEach starts, so changes made inside the
                // loop cannot alter which gears were selected, and several gears sharing one short
                // address are all updated.
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    // The maximum is copied as is: a null MaxLevel makes ActualLevel null, and a
                    // MaxLevel of 0 switches the gear off, so the setter records its previous lit
                    // level as LastActiveLevel.
                    cg.ActualLevel = cg.MaxLevel;
                    // A level command ends any pending memory-write enable for this gear; a
                    // WriteMemoryLocation sent after this call stores nothing here.
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                // Group numbers index the 16-entry Groups list, so an e.Address outside 0 to 15
                // makes the indexer throw ArgumentOutOfRangeException when the first gear is
                // tested.
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.ActualLevel = cg.MaxLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.ActualLevel = cg.MaxLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                // 255 is the constructor's default address, and OnSetShortAddress never assigns
                // it, so this branch reaches exactly the gears that have not received a short
                // address.
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.ActualLevel = cg.MaxLevel;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "RecallMinLevel" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnRecallMinLevel(object sender, CommandExecutedEventArgs e)
        {
            // Same selection as OnRecallMaxLevel, copying MinLevel instead. Reset leaves MinLevel
            // null, so a recall right after a reset sets ActualLevel to null.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    // A MinLevel of 0 would switch the gear off, and the setter would then keep
                    // the previous lit level as LastActiveLevel.
                    cg.ActualLevel = cg.MinLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.ActualLevel = cg.MinLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.ActualLevel = cg.MinLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.ActualLevel = cg.MinLevel;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "Off" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnOff(object sender, CommandExecutedEventArgs e)
        {
            // Switches the selected gears off. Going through the ActualLevel setter keeps the
            // previous lit level for GoToLastActiveLevel. Example: a gear at 120 receives Off, so
            // LastActiveLevel becomes 120 and ActualLevel 0.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    // Off is applied even when the level is unknown; from null the setter keeps
                    // whatever LastActiveLevel already held.
                    cg.ActualLevel = 0;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    if (cg.Groups[e.Address] == true)
                    {
                        cg.ActualLevel = 0;
                        cg.WriteEnableState = false;
                    }
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.ActualLevel = 0;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.ActualLevel = 0;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "Up" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnUp(object sender, CommandExecutedEventArgs e)
        {
            // Raises the selected gears by one step whose size depends on each gear's own
            // FadeRate, so gears with different rates move by different amounts.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    // Null ActualLevel or null MaxLevel makes this test false, so the gear keeps
                    // its level, but it still loses write enable below.
                    if (cg.ActualLevel < cg.MaxLevel)
                    {
                        // The step is steps per second divided by 5, rounded; for example, 45
                        // steps per second gives 9. Math.Round rounds a midpoint to the even
                        // number. The result is capped at MaxLevel.
                        cg.ActualLevel = (byte)Math.Min((int)cg.MaxLevel, (byte)cg.ActualLevel + (byte)Math.Round((double)((double)DALIFadeRateExtensions.GetStepsPreSec(cg.FadeRate) / (double)5)));
                    }

                    // Cleared whether or not the level moved, so Up on a gear already at MaxLevel
                    // still ends a memory-write enable.
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    if (cg.ActualLevel < cg.MaxLevel)
                    {
                        // Example: level 250, MaxLevel 254 and a step of 9 give Math.Min(254, 259)
                        // = 254. The two bytes are added as int, so the sum cannot wrap past 255
                        // before the cap applies.
                        cg.ActualLevel = (byte)Math.Min((int)cg.MaxLevel, (byte)cg.ActualLevel + (byte)Math.Round((double)((double)DALIFadeRateExtensions.GetStepsPreSec(cg.FadeRate) / (double)5)));
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    if (cg.ActualLevel < cg.MaxLevel)
                    {
                        cg.ActualLevel = (byte)Math.Min((int)cg.MaxLevel, (byte)cg.ActualLevel + (byte)Math.Round((double)((double)DALIFadeRateExtensions.GetStepsPreSec(cg.FadeRate) / (double)5)));
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    if (cg.ActualLevel < cg.MaxLevel)
                    {
                        cg.ActualLevel = (byte)Math.Min((int)cg.MaxLevel, (byte)cg.ActualLevel + (byte)Math.Round((double)((double)DALIFadeRateExtensions.GetStepsPreSec(cg.FadeRate) / (double)5)));
                    }

                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "Down" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnDown(object sender, CommandExecutedEventArgs e)
        {
            // Lowers the selected gears by the same step size as OnUp, but never below MinLevel
            // and never to off.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    // Same rule as Up, in the other direction. A null operand skips the change,
                    // and the result stops at MinLevel.
                    if (cg.ActualLevel > cg.MinLevel)
                    {
                        // A step larger than the distance to MinLevel stops at MinLevel.
                        cg.ActualLevel = (byte)Math.Max((int)cg.MinLevel, (byte)cg.ActualLevel - (byte)Math.Round((double)((double)DALIFadeRateExtensions.GetStepsPreSec(cg.FadeRate) / (double)5)));
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    if (cg.ActualLevel > cg.MinLevel)
                    {
                        // Example: level 20, MinLevel 10 and a step of 9 give 11; the next Down
                        // gives Math.Max(10, 2) = 10, and a third changes nothing because 10 > 10
                        // is false. The subtraction is done in int, so an intermediate result
                        // below zero cannot wrap before Math.Max applies.
                        cg.ActualLevel = (byte)Math.Max((int)cg.MinLevel, (byte)cg.ActualLevel - (byte)Math.Round((double)((double)DALIFadeRateExtensions.GetStepsPreSec(cg.FadeRate) / (double)5)));
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    if (cg.ActualLevel > cg.MinLevel)
                    {
                        cg.ActualLevel = (byte)Math.Max((int)cg.MinLevel, (byte)cg.ActualLevel - (byte)Math.Round((double)((double)DALIFadeRateExtensions.GetStepsPreSec(cg.FadeRate) / (double)5)));
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    if (cg.ActualLevel > cg.MinLevel)
                    {
                        cg.ActualLevel = (byte)Math.Max((int)cg.MinLevel, (byte)cg.ActualLevel - (byte)Math.Round((double)((double)DALIFadeRateExtensions.GetStepsPreSec(cg.FadeRate) / (double)5)));
                    }

                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "StepUp" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnStepUp(object sender, CommandExecutedEventArgs e)
        {
            // Moves the selected gears up by exactly one level while they are below MaxLevel; a
            // gear at MaxLevel, or with either value null, stays where it is.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    if (cg.ActualLevel < cg.MaxLevel)
                    {
                        // The test above ensures ActualLevel < MaxLevel ≤ 255, so adding 1 cannot
                        // wrap the byte. Example: 100 becomes 101, and with MaxLevel 254 a gear at
                        // 254 is left alone.
                        cg.ActualLevel = (byte)((byte)cg.ActualLevel + 1);
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    if (cg.ActualLevel < cg.MaxLevel)
                    {
                        cg.ActualLevel = (byte)((byte)cg.ActualLevel + 1);
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    if (cg.ActualLevel < cg.MaxLevel)
                    {
                        cg.ActualLevel = (byte)((byte)cg.ActualLevel + 1);
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    if (cg.ActualLevel < cg.MaxLevel)
                    {
                        cg.ActualLevel = (byte)((byte)cg.ActualLevel + 1);
                    }

                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "StepDown" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnStepDown(object sender, CommandExecutedEventArgs e)
        {
            // Moves the selected gears down by exactly one level while they are above MinLevel. At
            // MinLevel the gear stays lit, unlike StepDownAndOff, and with MinLevel null, as after
            // Reset, nothing moves.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    if (cg.ActualLevel > cg.MinLevel)
                    {
                        // A level above MinLevel is at least 1, so subtracting 1 cannot wrap below
                        // zero. Example: MinLevel 10 and level 11 give 10; a further StepDown
                        // leaves 10.
                        cg.ActualLevel = (byte)((byte)cg.ActualLevel - 1);
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    if (cg.ActualLevel > cg.MinLevel)
                    {
                        cg.ActualLevel = (byte)((byte)cg.ActualLevel - 1);
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    if (cg.ActualLevel > cg.MinLevel)
                    {
                        cg.ActualLevel = (byte)((byte)cg.ActualLevel - 1);
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    if (cg.ActualLevel > cg.MinLevel)
                    {
                        cg.ActualLevel = (byte)((byte)cg.ActualLevel - 1);
                    }

                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "OnAndStepUp" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnOnAndStepUp(object sender, CommandExecutedEventArgs e)
        {
            // Switches on or steps up. A level below MinLevel, including off at 0, jumps straight
            // to MinLevel; otherwise the level rises by one, up to MaxLevel.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    // Example with MinLevel 10 and MaxLevel 254: level 0 becomes 10, level 10
                    // becomes 11, and 254 stays 254. With MinLevel null this test is false, so the
                    // second branch still steps a gear at 0 up to 1.
                    if (cg.ActualLevel < cg.MinLevel)
                    {
                        cg.ActualLevel = cg.MinLevel;
                    }
                    else if (cg.ActualLevel < cg.MaxLevel)
                    {
                        cg.ActualLevel = (byte)((byte)cg.ActualLevel + 1);
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    if (cg.ActualLevel < cg.MinLevel)
                    {
                        cg.ActualLevel = cg.MinLevel;
                    }
                    else if (cg.ActualLevel < cg.MaxLevel)
                    {
                        cg.ActualLevel = (byte)((byte)cg.ActualLevel + 1);
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    if (cg.ActualLevel < cg.MinLevel)
                    {
                        cg.ActualLevel = cg.MinLevel;
                    }
                    else if (cg.ActualLevel < cg.MaxLevel)
                    {
                        cg.ActualLevel = (byte)((byte)cg.ActualLevel + 1);
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    if (cg.ActualLevel < cg.MinLevel)
                    {
                        cg.ActualLevel = cg.MinLevel;
                    }
                    else if (cg.ActualLevel < cg.MaxLevel)
                    {
                        cg.ActualLevel = (byte)((byte)cg.ActualLevel + 1);
                    }

                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "StepDownAndOff" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnStepDownAndOff(object sender, CommandExecutedEventArgs e)
        {
            // Steps down by one. When the level is already at or below MinLevel, it switches off
            // instead of stepping.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    // Example with MinLevel 10: level 11 becomes 10, the next call turns 10 into 0
                    // and the setter records 10 as LastActiveLevel, and a further call sets 0
                    // again while keeping that record. With MinLevel or ActualLevel null neither
                    // comparison holds, and the level is left as is.
                    if (cg.ActualLevel <= cg.MinLevel)
                    {
                        cg.ActualLevel = 0;
                    }
                    else if (cg.ActualLevel > cg.MinLevel)
                    {
                        cg.ActualLevel = (byte)((byte)cg.ActualLevel - 1);
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    if (cg.ActualLevel <= cg.MinLevel)
                    {
                        cg.ActualLevel = 0;
                    }
                    else if (cg.ActualLevel > cg.MinLevel)
                    {
                        cg.ActualLevel = (byte)((byte)cg.ActualLevel - 1);
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    if (cg.ActualLevel <= cg.MinLevel)
                    {
                        cg.ActualLevel = 0;
                    }
                    else if (cg.ActualLevel > cg.MinLevel)
                    {
                        cg.ActualLevel = (byte)((byte)cg.ActualLevel - 1);
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    if (cg.ActualLevel <= cg.MinLevel)
                    {
                        cg.ActualLevel = 0;
                    }
                    else if (cg.ActualLevel > cg.MinLevel)
                    {
                        cg.ActualLevel = (byte)((byte)cg.ActualLevel - 1);
                    }

                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "GoToLastActiveLevel" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnGoToLastActiveLevel(object sender, CommandExecutedEventArgs e)
        {
            // Restores the recorded level, but only on gears that are currently off. A lit gear
            // keeps its level, and a gear with no recorded level, or one recorded as 0, stays off.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // The sender must be a GoToLastActiveLevel command even though none of its members is
            // read; only the address in e decides which gears change.
            if (!(sender is GoToLastActiveLevel))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.GoToLastActiveLevel", "sender");
            }

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    // Example: Off at 120 stored 120, so this branch sets 120 again. The setter
                    // receives a non-zero value, so LastActiveLevel stays 120 for the next Off and
                    // restore.
                    if (cg.ActualLevel == 0)
                    {
                        if (cg.LastActiveLevel > 0)
                        {
                            cg.ActualLevel = cg.LastActiveLevel;
                        }
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    if (cg.ActualLevel == 0)
                    {
                        if (cg.LastActiveLevel > 0)
                        {
                            cg.ActualLevel = cg.LastActiveLevel;
                        }
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    if (cg.ActualLevel == 0)
                    {
                        if (cg.LastActiveLevel > 0)
                        {
                            cg.ActualLevel = cg.LastActiveLevel;
                        }
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    if (cg.ActualLevel == 0)
                    {
                        if (cg.LastActiveLevel > 0)
                        {
                            cg.ActualLevel = cg.LastActiveLevel;
                        }
                    }

                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "GoToScene" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnGoToScene(object sender, CommandExecutedEventArgs e)
        {
            // Applies the level stored for one scene to each selected gear, taking the scene
            // number from the command.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is GoToScene))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.GoToScene", "sender");
            }

            // The scene number indexes the 16-entry Scenes list. A value above 15 makes the
            // indexer throw ArgumentOutOfRangeException as soon as a selected gear is processed;
            // when no gear is selected, nothing is thrown.
            byte sceneId = (sender as GoToScene).Scene;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    // Only levels below 255 are applied. 255, which Reset writes into every slot,
                    // and null, the constructor's value, both leave ActualLevel unchanged.
                    // Example: Scenes[3] = 80 sets the level to 80; a stored 0 switches off and
                    // records the previous level.
                    if (cg.Scenes[sceneId] < 255)
                    {
                        cg.ActualLevel = cg.Scenes[sceneId];
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    if (cg.Scenes[sceneId] < 255)
                    {
                        cg.ActualLevel = cg.Scenes[sceneId];
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    if (cg.Scenes[sceneId] < 255)
                    {
                        cg.ActualLevel = cg.Scenes[sceneId];
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    if (cg.Scenes[sceneId] < 255)
                    {
                        cg.ActualLevel = cg.Scenes[sceneId];
                    }

                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "DirectArcPowerControl" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnDirectArcPowerControl(object sender, CommandExecutedEventArgs e)
        {
            // Sets the level carried by the command directly, checked against each gear's own
            // limits, so the same command can give different results on different gears.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is DirectArcPowerControl))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.DirectArcPowerControl", "sender");
            }

            byte actualLevel = (sender as DirectArcPowerControl).ArcPowerLevel;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    // Example with MinLevel 10 and MaxLevel 254: 100 is taken as is, while 5 and 0
                    // both switch the gear off to 0, recording its previous lit level. With
                    // MinLevel null neither test holds, and the level is left as is.
                    if (actualLevel >= cg.MinLevel && actualLevel <= cg.MaxLevel)
                    {
                        cg.ActualLevel = actualLevel;
                    }
                    else if (actualLevel < cg.MinLevel)
                    {
                        cg.ActualLevel = 0;
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    if (actualLevel >= cg.MinLevel && actualLevel <= cg.MaxLevel)
                    {
                        cg.ActualLevel = actualLevel;
                    }
                    else if (actualLevel < cg.MinLevel)
                    {
                        cg.ActualLevel = 0;
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    if (actualLevel >= cg.MinLevel && actualLevel <= cg.MaxLevel)
                    {
                        cg.ActualLevel = actualLevel;
                    }
                    else if (actualLevel < cg.MinLevel)
                    {
                        cg.ActualLevel = 0;
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    if (actualLevel >= cg.MinLevel && actualLevel <= cg.MaxLevel)
                    {
                        cg.ActualLevel = actualLevel;
                    }
                    else if (actualLevel < cg.MinLevel)
                    {
                        cg.ActualLevel = 0;
                    }

                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "SetFadeRate" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnSetFadeRate(object sender, CommandExecutedEventArgs e)
        {
            // Stores the command's fade rate on the selected gears; OnUp and OnDown later size
            // their steps from this value.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is SetFadeRate))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.SetFadeRate", "sender");
            }

            DALIFadeRate fadeRate = (sender as SetFadeRate).FadeRate;

            // DTR0 is written on every gear of the line, whatever the address type, and before the
            // addressed branches run. A later WriteMemoryLocation with ContinueWriting therefore
            // uses this value as its offset on every gear.
            Line.Instance.ControlGears.ForEach(cg => { cg.DTR0 = (byte)fadeRate; });

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    cg.FadeRate = fadeRate;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.FadeRate = fadeRate;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.FadeRate = fadeRate;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.FadeRate = fadeRate;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "SetFadeTime" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnSetFadeTime(object sender, CommandExecutedEventArgs e)
        {
            // Stores the command's fade time on the selected gears; this class only keeps it, and
            // no level handler here reads it.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is SetFadeTime))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.SetFadeTime", "sender");
            }

            DALIFadeTime fadeTime = (sender as SetFadeTime).FadeTime;

            // As with SetFadeRate, every gear's DTR0 receives the enum's numeric value first,
            // whatever the addressing.
            Line.Instance.ControlGears.ForEach(cg => { cg.DTR0 = (byte)fadeTime; });

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    cg.FadeTime = fadeTime;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.FadeTime = fadeTime;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.FadeTime = fadeTime;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.FadeTime = fadeTime;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "SetMaxLevel" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnSetMaxLevel(object sender, CommandExecutedEventArgs e)
        {
            // Sets a new maximum and pulls down any level above it, after copying the value into
            // DTR0 on every gear.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is SetMaxLevel))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.SetMaxLevel", "sender");
            }

            byte maxLevel = (sender as SetMaxLevel).MaxLevel;

            Line.Instance.ControlGears.ForEach(cg => { cg.DTR0 = maxLevel; });

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    cg.MaxLevel = maxLevel;

                    // Example: level 200 and a new maximum of 150 give 150. A new maximum of 0
                    // turns a lit gear off, and the setter then records the old level as
                    // LastActiveLevel. A null ActualLevel fails the test and stays null.
                    if (cg.ActualLevel > maxLevel)
                    {
                        cg.ActualLevel = maxLevel;
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.MaxLevel = maxLevel;

                    if (cg.ActualLevel > maxLevel)
                    {
                        cg.ActualLevel = maxLevel;
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.MaxLevel = maxLevel;

                    if (cg.ActualLevel > maxLevel)
                    {
                        cg.ActualLevel = maxLevel;
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.MaxLevel = maxLevel;

                    if (cg.ActualLevel > maxLevel)
                    {
                        cg.ActualLevel = maxLevel;
                    }

                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "SetMinLevel" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnSetMinLevel(object sender, CommandExecutedEventArgs e)
        {
            // Sets a new minimum on the selected gears after copying it into DTR0 on every gear;
            // how the current level is adjusted is explained in the Short branch.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is SetMinLevel))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.SetMinLevel", "sender");
            }

            byte minLevel = (sender as SetMinLevel).MinLevel;

            Line.Instance.ControlGears.ForEach(cg => { cg.DTR0 = minLevel; });

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    cg.MinLevel = minLevel;

                    // A lit level below the new minimum is raised to the new minimum. Off and null
                    // skip this.
                    if (cg.ActualLevel > 0 && cg.ActualLevel < minLevel)
                    {
                        cg.ActualLevel = minLevel;
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.MinLevel = minLevel;

                    // Example: level 30 and a new minimum of 50 give 50; a gear at 0 stays off.
                    if (cg.ActualLevel > 0 && cg.ActualLevel < minLevel)
                    {
                        cg.ActualLevel = minLevel;
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.MinLevel = minLevel;

                    if (cg.ActualLevel > 0 && cg.ActualLevel < minLevel)
                    {
                        cg.ActualLevel = minLevel;
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.MinLevel = minLevel;

                    if (cg.ActualLevel > 0 && cg.ActualLevel < minLevel)
                    {
                        cg.ActualLevel = minLevel;
                    }

                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "SetExtendedFadeTime" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnSetExtendedFadeTime(object sender, CommandExecutedEventArgs e)
        {
            // Stores base and multiplier on the selected gears after packing both into one DTR0
            // byte on every gear of the line.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is SetExtendedFadeTime))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.SetExtendedFadeTime", "sender");
            }

            DALIExtendedFadeTimeBase extendedFadeTimeBase = (sender as SetExtendedFadeTime).ExtendedFadeTimeBase;
            DALIExtendedFadeTimeMultiplier extendedFadeTimeMultiplier = (sender as SetExtendedFadeTime).ExtendedFadeTimeMultiplier;

            Line.Instance.ControlGears.ForEach(cg =>
            {
                // The base fills bits 0 to 3, the multiplier bits 4 to 6, and bit 7 stays 0.
                // Example: a base that casts to 3 and a multiplier that casts to 2 give 3 | (2 <<
                // 4) = 0x23, which is 35. The masks drop any higher bits, so a base of 0x13 would
                // lose its 0x10.
                cg.DTR0 = (byte)(((byte)extendedFadeTimeBase) & 0x0f);
                // This reads back the DTR0 written on the line before, so the two assignments must
                // stay in this order; swapping them would overwrite the multiplier bits.
                cg.DTR0 = (byte)((int)cg.DTR0 | ((((byte)extendedFadeTimeMultiplier) & 0x07) << 4));
            });

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    cg.ExtendedFadeTimeBase = extendedFadeTimeBase;
                    cg.ExtendedFadeTimeMultiplier = extendedFadeTimeMultiplier;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.ExtendedFadeTimeBase = extendedFadeTimeBase;
                    cg.ExtendedFadeTimeMultiplier = extendedFadeTimeMultiplier;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.ExtendedFadeTimeBase = extendedFadeTimeBase;
                    cg.ExtendedFadeTimeMultiplier = extendedFadeTimeMultiplier;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.ExtendedFadeTimeBase = extendedFadeTimeBase;
                    cg.ExtendedFadeTimeMultiplier = extendedFadeTimeMultiplier;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "SetPowerOnLevel" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnSetPowerOnLevel(object sender, CommandExecutedEventArgs e)
        {
            // Stores the power-on level on the selected gears. This class only keeps it; no
            // handler here applies it to ActualLevel.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is SetPowerOnLevel))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.SetPowerOnLevel", "sender");
            }

            byte powerOnLevel = (sender as SetPowerOnLevel).PowerOnLevel;

            // Like the other set handlers, DTR0 on every gear receives the value first, before the
            // addressed branches run.
            Line.Instance.ControlGears.ForEach(cg => { cg.DTR0 = powerOnLevel; });

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    cg.PowerOnLevel = powerOnLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.PowerOnLevel = powerOnLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.PowerOnLevel = powerOnLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.PowerOnLevel = powerOnLevel;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "SetSystemFailureLevel" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnSetSystemFailureLevel(object sender, CommandExecutedEventArgs e)
        {
            // Stores the system failure level on the selected gears after copying it into every
            // gear's DTR0; as with the power-on level, nothing here applies it to ActualLevel.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is SetSystemFailureLevel))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.SetSystemFailureLevel", "sender");
            }

            byte systemFailureLevel = (sender as SetSystemFailureLevel).SystemFailureLevel;

            Line.Instance.ControlGears.ForEach(cg => { cg.DTR0 = systemFailureLevel; });

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    cg.SystemFailureLevel = systemFailureLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.SystemFailureLevel = systemFailureLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.SystemFailureLevel = systemFailureLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.SystemFailureLevel = systemFailureLevel;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "SetDTR0" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnSetDTR0(object sender, CommandExecutedEventArgs e)
        {
            // The value goes to every gear of the line, whatever e holds. WriteEnableState is left
            // as is, so this command can sit between EnableWriteMemory and WriteMemoryLocation
            // without cancelling the enable.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is SetDTR0))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.SetDTR0", "sender");
            }

            byte dtr0 = (sender as SetDTR0).DTR0;

            Line.Instance.ControlGears.ForEach(cg => { cg.DTR0 = dtr0; });
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "SetDTR1" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnSetDTR1(object sender, CommandExecutedEventArgs e)
        {
            // Same pattern as OnSetDTR0. DTR1 is the register WriteMemoryLocation with
            // ContinueWriting reads as its bank number.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is SetDTR1))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.SetDTR1", "sender");
            }

            byte dtr1 = (sender as SetDTR1).DTR1;

            Line.Instance.ControlGears.ForEach(cg => { cg.DTR1 = dtr1; });
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "SetDTR2" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnSetDTR2(object sender, CommandExecutedEventArgs e)
        {
            // Same pattern as OnSetDTR0; this class stores DTR2 but reads it nowhere.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is SetDTR2))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.SetDTR2", "sender");
            }

            byte dtr2 = (sender as SetDTR2).DTR2;

            Line.Instance.ControlGears.ForEach(cg => { cg.DTR2 = dtr2; });
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "SetScene" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnSetScene(object sender, CommandExecutedEventArgs e)
        {
            // Stores one scene level on the selected gears and copies that level into DTR0 on
            // every gear.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is SetScene))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.SetScene", "sender");
            }

            byte sceneId = (sender as SetScene).Scene;
            byte sceneLevel = (sender as SetScene).SceneLevel;

            Line.Instance.ControlGears.ForEach(cg => { cg.DTR0 = sceneLevel; });

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    // A stored 255 makes OnGoToScene skip this scene for the gear. A scene number
                    // above 15 throws ArgumentOutOfRangeException from the list indexer once a
                    // selected gear is reached.
                    cg.Scenes[sceneId] = sceneLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.Scenes[sceneId] = sceneLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.Scenes[sceneId] = sceneLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.Scenes[sceneId] = sceneLevel;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "AddToGroup" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnAddToGroup(object sender, CommandExecutedEventArgs e)
        {
            // Sets membership in one group on the selected gears; selection uses the Groups list
            // as it was before the change.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is AddToGroup))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.AddToGroup", "sender");
            }

            byte groupId = (sender as AddToGroup).Group;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    cg.Groups[groupId] = true;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    // Example: a command for group 1 with group number 4 sets Groups[4] on every
                    // gear whose Groups[1] is true. FindAll has already built the list, so joining
                    // a group inside the loop cannot add gears to the selection.
                    cg.Groups[groupId] = true;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.Groups[groupId] = true;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.Groups[groupId] = true;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "RemoveFromGroup" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnRemoveFromGroup(object sender, CommandExecutedEventArgs e)
        {
            // Clears membership in one group on the selected gears. The entry becomes false rather
            // than null, so the gear is known not to belong to that group.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is RemoveFromGroup))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.RemoveFromGroup", "sender");
            }

            byte groupId = (sender as RemoveFromGroup).Group;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    cg.Groups[groupId] = false;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    // Gears removed from the very group that selected them are still all updated,
                    // because FindAll returned a separate list before the loop began.
                    cg.Groups[groupId] = false;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.Groups[groupId] = false;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.Groups[groupId] = false;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "SetShortAddress" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnSetShortAddress(object sender, CommandExecutedEventArgs e)
        {
            // Assigns a new short address to the selected gears. 255 instead removes them from the
            // model, except in the unaddressed branch, where it is ignored.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is SetShortAddress))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.SetShortAddress", "sender");
            }

            byte shortAddress = (sender as SetShortAddress).ShortAddress;

            // For addresses 0 to 63, DTR0 gets (address << 1 | 1) & 0x7F; any other value gives
            // 255. Example: 5 gives 11, 63 gives 127, and 64 gives 255. This runs on every gear
            // before any addressing is looked at.
            Line.Instance.ControlGears.ForEach(cg => { cg.DTR0 = shortAddress >= 0 & shortAddress <= 63 ? (byte)((shortAddress << 1 | 1) & 0x7F) : (byte)255; });

            if (e.AddressType == DALIAddressType.Short)
            {
                // Write enable is cleared on the matching gears before they are removed or
                // renumbered; once removed, the objects are no longer in the list.
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg => { cg.WriteEnableState = false; });

                if (shortAddress == 255)
                {
                    // 255 takes the gear objects out of Line.Instance.ControlGears instead of
                    // setting their address to 255, so they do not reappear among the unaddressed
                    // gears.
                    Line.Instance.ControlGears.RemoveAll(a => a.Address == e.Address);
                }
                else
                {
                    Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                    {
                        // Each device type's ControlGear gets the new address before the gear's
                        // own Address changes, so both carry the same value afterwards.
                        cg.DeviceTypes.ForEach(dt => { dt.ControlGear.Address = shortAddress; });

                        cg.Address = shortAddress;
                    });
                }
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg => { cg.WriteEnableState = false; });

                if (shortAddress == 255)
                {
                    Line.Instance.ControlGears.RemoveAll(a => a.Groups[e.Address] == true);
                }
                else
                {
                    // Every gear in the group receives the same short address; the group is taken
                    // from Groups before any address changes.
                    Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                    {
                        cg.DeviceTypes.ForEach(dt => { dt.ControlGear.Address = shortAddress; });
                        
                        cg.Address = shortAddress;
                    });
                }
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg => { cg.WriteEnableState = false; });

                if (shortAddress == 255)
                {
                    // Broadcast with 255 empties the whole gear list, so every later handler finds
                    // no gears until new ones are added.
                    Line.Instance.ControlGears.Clear();
                }
                else
                {
                    Line.Instance.ControlGears.ForEach(cg =>
                    {
                        cg.DeviceTypes.ForEach(dt => { dt.ControlGear.Address = shortAddress; });

                        cg.Address = shortAddress;
                    });
                }
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                // 255 is ignored for unaddressed gears. Any other value is given to every gear
                // still at 255, so several such gears share it afterwards, and they all leave the
                // unaddressed selection.
                if (shortAddress != 255)
                {
                    Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                    {
                        cg.DeviceTypes.ForEach(dt => { dt.ControlGear.Address = shortAddress; });

                        cg.Address = shortAddress;
                        cg.WriteEnableState = false;
                    });
                }
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "Reset" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnReset(object sender, CommandExecutedEventArgs e)
        {
            // Calls the private Reset on each selected gear. Only the address in e is used, so any
            // non-null sender is accepted; Reset itself clears WriteEnableState.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    cg.Reset();
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                // Selection is taken before Reset sets every Groups entry to false, so each gear
                // that was in the group is reset, even though after the loop none of them belongs
                // to it.
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.Reset();
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.Reset();
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.Reset();
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "ResetMemoryBank" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnResetMemoryBank(object sender, CommandExecutedEventArgs e)
        {
            // Clears a memory bank on the selected gears through ResetMemoryBank, where bank 0
            // means all banks. WriteEnableState is not changed, so an earlier EnableWriteMemory is
            // still in force afterwards.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is ResetMemoryBank))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.OnResetMemoryBank", "sender");
            }

            byte memoryBank = (sender as ResetMemoryBank).MemoryBank;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    // Clearing bank 0 here also makes the GTIN getter return null, because its six
                    // bytes become unknown.
                    cg.ResetMemoryBank(memoryBank);
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.ResetMemoryBank(memoryBank);
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.ResetMemoryBank(memoryBank);
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.ResetMemoryBank(memoryBank);
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "QueryActualLevel" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnQueryActualLevel(object sender, CommandExecutedEventArgs e)
        {
            // A query command carries the gear's answer. The handler copies that answer into the
            // model, so later level handlers work from the reported value instead of an unknown
            // one.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is QueryActualLevel))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.QueryActualLevel", "sender");
            }

            byte actualLevel = (sender as QueryActualLevel).ActualLevel;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    // The value goes through the ActualLevel setter, so a reported 0 on a gear the
                    // model had as lit records the previous level as LastActiveLevel.
                    cg.ActualLevel = actualLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.ActualLevel = actualLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.ActualLevel = actualLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.ActualLevel = actualLevel;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "QueryMaxLevel" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnQueryMaxLevel(object sender, CommandExecutedEventArgs e)
        {
            // Copies the reported maximum into MaxLevel. Unlike SetMaxLevel, it neither writes
            // DTR0 nor pulls down ActualLevel.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is QueryMaxLevel))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.QueryMaxLevel", "sender");
            }

            byte maxLevel = (sender as QueryMaxLevel).MaxLevel;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    cg.MaxLevel = maxLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.MaxLevel = maxLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.MaxLevel = maxLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.MaxLevel = maxLevel;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "QueryMinLevel" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnQueryMinLevel(object sender, CommandExecutedEventArgs e)
        {
            // Copies the reported minimum into MinLevel. Besides SetMinLevel, this is the way
            // MinLevel gets a number again after Reset left it null. Unlike SetMinLevel, the
            // current level is not raised.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is QueryMinLevel))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.QueryMinLevel", "sender");
            }

            byte minLevel = (sender as QueryMinLevel).MinLevel;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    cg.MinLevel = minLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.MinLevel = minLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.MinLevel = minLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.MinLevel = minLevel;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "QueryPhysicalMinimum" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnQueryPhysicalMinimum(object sender, CommandExecutedEventArgs e)
        {
            // PhysicalMinimum is filled only by this handler and set to null by Reset; no level
            // handler in this class compares against it.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is QueryPhysicalMinimum))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.QueryPhysicalMinimum", "sender");
            }

            byte physicalMinimum = (sender as QueryPhysicalMinimum).PhysicalMinimum;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    cg.PhysicalMinimum = physicalMinimum;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.PhysicalMinimum = physicalMinimum;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.PhysicalMinimum = physicalMinimum;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.PhysicalMinimum = physicalMinimum;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "QueryPowerOnLevel" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnQueryPowerOnLevel(object sender, CommandExecutedEventArgs e)
        {
            // Stores the reported power-on level, without touching DTR0 or the current level.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is QueryPowerOnLevel))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.QueryPowerOnLevel", "sender");
            }

            byte powerOnLevel = (sender as QueryPowerOnLevel).PowerOnLevel;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    cg.PowerOnLevel = powerOnLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.PowerOnLevel = powerOnLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.PowerOnLevel = powerOnLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.PowerOnLevel = powerOnLevel;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "QuerySystemFailureLevel" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnQuerySystemFailureLevel(object sender, CommandExecutedEventArgs e)
        {
            // Stores the reported system failure level, without touching DTR0 or the current
            // level.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is QuerySystemFailureLevel))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.QuerySystemFailureLevel", "sender");
            }

            byte systemFailureLevel = (sender as QuerySystemFailureLevel).SystemFailureLevel;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    cg.SystemFailureLevel = systemFailureLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.SystemFailureLevel = systemFailureLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.SystemFailureLevel = systemFailureLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.SystemFailureLevel = systemFailureLevel;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "QueryFadeTimeFadeRate" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnQueryFadeTimeFadeRate(object sender, CommandExecutedEventArgs e)
        {
            // One reply fills both FadeRate and FadeTime; FadeRate is the value OnUp and OnDown
            // use to size their steps.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is QueryFadeTimeFadeRate))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.QueryFadeTimeFadeRate", "sender");
            }

            DALIFadeRate fadeRate = (sender as QueryFadeTimeFadeRate).FadeRate;
            DALIFadeTime fadeTime = (sender as QueryFadeTimeFadeRate).FadeTime;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    cg.FadeRate = fadeRate;
                    cg.FadeTime = fadeTime;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.FadeRate = fadeRate;
                    cg.FadeTime = fadeTime;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.FadeRate = fadeRate;
                    cg.FadeTime = fadeTime;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.FadeRate = fadeRate;
                    cg.FadeTime = fadeTime;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "QueryExtendedFadeTime" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnQueryExtendedFadeTime(object sender, CommandExecutedEventArgs e)
        {
            // Stores both parts of the reported extended fade time. Unlike SetExtendedFadeTime,
            // nothing is packed into DTR0.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is QueryExtendedFadeTime))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.QueryExtendedFadeTime", "sender");
            }

            DALIExtendedFadeTimeBase extendedFadeTimeBase = (sender as QueryExtendedFadeTime).ExtendedFadeTimeBase;
            DALIExtendedFadeTimeMultiplier extendedFadeTimeMultiplier = (sender as QueryExtendedFadeTime).ExtendedFadeTimeMultiplier;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    cg.ExtendedFadeTimeBase = extendedFadeTimeBase;
                    cg.ExtendedFadeTimeMultiplier = extendedFadeTimeMultiplier;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.ExtendedFadeTimeBase = extendedFadeTimeBase;
                    cg.ExtendedFadeTimeMultiplier = extendedFadeTimeMultiplier;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.ExtendedFadeTimeBase = extendedFadeTimeBase;
                    cg.ExtendedFadeTimeMultiplier = extendedFadeTimeMultiplier;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.ExtendedFadeTimeBase = extendedFadeTimeBase;
                    cg.ExtendedFadeTimeMultiplier = extendedFadeTimeMultiplier;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "QueryContentDTR0" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnQueryContentDTR0(object sender, CommandExecutedEventArgs e)
        {
            // Stores the reported register on the selected gears only, while SetDTR0 writes every
            // gear. WriteEnableState is left unchanged, as with the DTR set handlers.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is QueryContentDTR0))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.QueryContentDTR0", "sender");
            }

            byte contentDTR0 = (sender as QueryContentDTR0).ContentDTR0;

            if (e.AddressType == DALIAddressType.Short)
            {
                // Several gears sharing this short address all take the same reported value.
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg => { cg.DTR0 = contentDTR0; });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg => { cg.DTR0 = contentDTR0; });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg => { cg.DTR0 = contentDTR0; });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg => { cg.DTR0 = contentDTR0; });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "QueryContentDTR1" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnQueryContentDTR1(object sender, CommandExecutedEventArgs e)
        {
            // Same as OnQueryContentDTR0 for DTR1, the register that continued memory writes use
            // as their bank number.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is QueryContentDTR1))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.QueryContentDTR1", "sender");
            }

            byte contentDTR1 = (sender as QueryContentDTR1).ContentDTR1;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg => { cg.DTR1 = contentDTR1; });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg => { cg.DTR1 = contentDTR1; });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg => { cg.DTR1 = contentDTR1; });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg => { cg.DTR1 = contentDTR1; });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "QueryContentDTR2" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnQueryContentDTR2(object sender, CommandExecutedEventArgs e)
        {
            // Same as OnQueryContentDTR0 for DTR2.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is QueryContentDTR2))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.QueryContentDTR2", "sender");
            }

            byte contentDTR2 = (sender as QueryContentDTR2).ContentDTR2;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg => { cg.DTR2 = contentDTR2; });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg => { cg.DTR2 = contentDTR2; });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg => { cg.DTR2 = contentDTR2; });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg => { cg.DTR2 = contentDTR2; });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "QuerySceneLevel" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnQuerySceneLevel(object sender, CommandExecutedEventArgs e)
        {
            // Stores the reported level in the Scenes slot of the queried scene number; a reply of
            // 255 makes that scene one OnGoToScene skips for the gear.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is QuerySceneLevel))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.QuerySceneLevel", "sender");
            }

            byte sceneId = (sender as QuerySceneLevel).Scene;
            byte sceneLevel = (sender as QuerySceneLevel).SceneLevel;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    // A scene number above 15 throws ArgumentOutOfRangeException from the list
                    // indexer, as in OnSetScene.
                    cg.Scenes[sceneId] = sceneLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.Scenes[sceneId] = sceneLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.Scenes[sceneId] = sceneLevel;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.Scenes[sceneId] = sceneLevel;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "QueryGroups" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnQueryGroups(object sender, CommandExecutedEventArgs e)
        {
            // The reply is a 16-bit mask with bit i standing for group i, and it replaces all
            // sixteen entries at once.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is QueryGroups))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.QueryGroups", "sender");
            }

            ushort groups = (sender as QueryGroups).Groups;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    for (int i = 0; i <= 15; i++)
                    {
                        // Example: 0x0005 sets groups 0 and 2 to true and the other fourteen to
                        // false, so every null entry becomes a definite value.
                        cg.Groups[i] = (groups & (1 << i)) != 0;
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                // Selection is fixed by FindAll first, so rewriting Groups inside the loop,
                // including the bit of group e.Address itself, does not change which gears are
                // updated.
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    for (int i = 0; i <= 15; i++)
                    {
                        cg.Groups[i] = (groups & (1 << i)) != 0;
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    for (int i = 0; i <= 15; i++)
                    {
                        cg.Groups[i] = (groups & (1 << i)) != 0;
                    }

                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    for (int i = 0; i <= 15; i++)
                    {
                        cg.Groups[i] = (groups & (1 << i)) != 0;
                    }

                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "QueryStatus" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnQueryStatus(object sender, CommandExecutedEventArgs e)
        {
            // Stores the raw status byte as reported, without splitting it into bits.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is QueryStatus))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.QueryStatus", "sender");
            }

            byte status = (sender as QueryStatus).Status;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    cg.Status = status;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[e.Address] == true).ForEach(cg =>
                {
                    cg.Status = status;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    cg.Status = status;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    cg.Status = status;
                    cg.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "WriteMemoryLocation" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnWriteMemoryLocation(object sender, CommandExecutedEventArgs e)
        {
            // Writes one byte into a memory bank. Every gear on the line is considered, whatever
            // the address type, and each gear's own WriteEnableState decides whether it stores the
            // value.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is WriteMemoryLocation))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.WriteMemoryLocation", "sender");
            }

            Line.Instance.ControlGears.ForEach(cg =>
            {
                byte offset = 0;
                byte memoryBank = 0;

                // A continued write takes offset and bank from DTR0 and DTR1, counting a null
                // register as 0. A first write takes both from the command and stores them in DTR0
                // and DTR1, so the next continued write carries on from there.
                if ((sender as WriteMemoryLocation).ContinueWriting)
                {
                    offset = cg.DTR0.GetValueOrDefault();
                    memoryBank = cg.DTR1.GetValueOrDefault();
                }
                else
                {
                    offset = (sender as WriteMemoryLocation).Offset;
                    memoryBank = (sender as WriteMemoryLocation).MemoryBank;

                    cg.DTR0 = offset;
                    cg.DTR1 = memoryBank;
                }

                // A gear without write enable still gets DTR0 and DTR1 updated on a first write,
                // but its memory and offset stay as they were.
                if (cg.WriteEnableState.GetValueOrDefault())
                {
                    // Bank and offset are bytes, so with the constructor's 256 by 256 layout the
                    // slot exists. Example: bank 1 and offset 3 write MemoryBanks[1][3] and move
                    // DTR0 to 4, so the next continued write lands in MemoryBanks[1][4].
                    cg.MemoryBanks[memoryBank][offset] = (sender as WriteMemoryLocation).Value;

                    // DTR0 stops at 255, so continued writes past the end keep writing offset 255.
                    // A DTR0 that is null fails this test and stays null, so continued writes keep
                    // going to offset 0.
                    if (cg.DTR0 < 255)
                    {
                        cg.DTR0 = (byte)((byte)cg.DTR0 + 1);
                    }
                }
            });
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "EnableWriteMemory" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnEnableWriteMemory(object sender, CommandExecutedEventArgs e)
        {
            // Sets WriteEnableState to true on gears selected by short address, broadcast or
            // unaddressed broadcast.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is EnableWriteMemory))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.EnableWriteMemory", "sender");
            }

            if (e.AddressType == DALIAddressType.Short)
            {
                // The flag stays true only until the next handler that clears it for this gear,
                // which includes every level, set and most query handlers. SetDTR0, SetDTR1,
                // SetDTR2 and the DTR content queries leave it in place.
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg => { cg.WriteEnableState = true; });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg => { cg.WriteEnableState = true; });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg => { cg.WriteEnableState = true; });
            }
        }

        /// <summary>
        /// Wird ausgefuehrt wenn der DALI-Befehl "SavePersistentVariables" empfangen wurde
        /// </summary>
        /// <param name="sender">Der Befehl</param>
        /// <param name="e">Referenz auf das Protokoll mit der Adressierungsart und der Adresse</param>
        public static void OnSavePersistentVariables(object sender, CommandExecutedEventArgs e)
        {
            // Checks its arguments and the sender type only; no gear state changes, and this class
            // keeps no separate persistent copy to write.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (!(sender is SavePersistentVariables))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part102.SavePersistentVariables", "sender");
            }
        }
    }
}
