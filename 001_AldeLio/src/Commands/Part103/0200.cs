using System;

namespace AldeLio.Commands.Part103
{
	#region Part 103 - Commands

	#region Case 00100: Interrogation commands

	// Description: This class gets an input value from input watchdog, input timer and general input.
	internal class QueryInputValueLatch : DALICommand, IDeviceAddress, IInstanceAddress
	{
				
		/// <summary>
		/// Creates a new QueryInputValueLatch instance.
		/// </summary>
		internal QueryInputValueLatch(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
		    OpcodeByte = 0x8D;
			RepeatCommand = false;
			WaitingForResponse = true;
            Address = 0;
            AddressType = DALIAddressType.Short;
            InstanceAddress = 0;
            InstanceAddressType = DALIInstanceAddressType.Number;
        }		
		#region IDeviceAddress implementation
		// DeviceAddress
		public byte Address { get; set; }
		
		// DeviceAddressType
		public DALIAddressType AddressType { get; set; }
		#endregion
		
		#region IAddressingInstrument implementation
		// InstanceAddress
		public byte InstanceAddress { get; set; }
		
		// InstanceAddressType
		public DALIInstanceAddressType InstanceAddressType { get; set; }
		#endregion
		
		#region local properties
		/// <summary>
        /// The current state value.
		/// </summary>
		internal byte InputValue { get; private set; }
		#endregion

		#region ICommunicate implementation
		public override void Execute()
		{
			#region Destination Address/es and Address Byte building
			// The address byte is rebuilt from Address and AddressType on every call, so changing
			// either property between calls takes effect on the next send. An unknown AddressType
			// throws before anything goes on the bus.
			switch (this.AddressType)
			{
				case DALIAddressType.Short:
					// Short address example: Address 5 gives 5 << 1 = 0x0A; the mask keeps it at
					// 0x0A and OR 0x01 gives 0x0B. The mask clears the top bit, so Address 70
					// gives 0x8C, then 0x0C, then 0x0D. Only 0 to 63 reach the intended device.
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0x7F;
					this.AddressByte |= 0x01;
					break;
				case DALIAddressType.Group:
					// Group example: Address 3 gives 0x06; the mask keeps it and OR 0x81 gives
					// 0x87. Address 15 gives 0x1E, then 0x9F. Bit 6 is cleared, so only 0 to 31
					// keep their own group bits.
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0xBF;
					this.AddressByte |= 0x81;
					break;
				case DALIAddressType.Broadcast:
					// Broadcast and unaddressed broadcast use fixed address bytes and ignore
					// Address.
					this.AddressByte = 0xFF;
					break;
				case DALIAddressType.BroadcastUnaddr:
					this.AddressByte = 0xFD;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
			}
			#endregion
			
			#region Instance Address/es and Instance Byte building
			// Only the low five bits of InstanceAddress are kept, so instance 33 is sent as
			// instance 1. The constant ORed on top selects the addressing mode. The broadcast and
			// device modes ignore InstanceAddress.
			switch (this.InstanceAddressType)
			{
				case DALIInstanceAddressType.Number:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					break;
				case DALIInstanceAddressType.Group:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0x80;
					break;
				case DALIInstanceAddressType.Type:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0xC0;
					break;
				case DALIInstanceAddressType.FeatureNumber:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0x20;
					break;
				case DALIInstanceAddressType.FeatureGroup:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0xA0;
					break;
				case DALIInstanceAddressType.FeatureType:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0x60;
					break;
				case DALIInstanceAddressType.FeatureBroadcast:
					this.InstanceByte = 0xFD;
					break;
				case DALIInstanceAddressType.Broadcast:
					this.InstanceByte = 0xFF;
					break;
				case DALIInstanceAddressType.FeatureDevice:
					this.InstanceByte = 0xFC;
					break;
				case DALIInstanceAddressType.Device:
					this.InstanceByte = 0xFE;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "InstanceAddressType");
			}
			#endregion
			
			// The base sends the frame built from AddressByte, InstanceByte and OpcodeByte and
			// fills SlaveResponse. Both bytes must therefore be set before this call.
			base.Execute();
                    
			// ret value switch
			this.InputValue = this.SlaveResponse.ResponseData;
			// Listeners are notified only after a reply has been stored. If the base throws, no
			// event is raised.
			base.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}
		#endregion
	}
	
	// Description: This class gets an instance status from a control device.
	internal class QueryInstanceStatus : DALICommand, IDeviceAddress, IInstanceAddress
	{
		/// <summary>
		/// Creates a new QueryInstanceStatus instance.
		/// </summary>
		internal QueryInstanceStatus(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
			OpcodeByte = 0x83;
			RepeatCommand = false;
			WaitingForResponse = true;
            Address = 0;
            AddressType = DALIAddressType.Short;
            InstanceAddress = 0;
            InstanceAddressType = DALIInstanceAddressType.Number;
        }		
		#region IDeviceAddress implementation
		// DeviceAddress
		public byte Address { get; set; }
		
		// DeviceAddressType
		public DALIAddressType AddressType { get; set; }
		#endregion		
		
		#region IAddressingInstrument implementation
		// InstanceAddress
		public byte InstanceAddress { get; set; }
		
		// InstanceAddressType
		public DALIInstanceAddressType InstanceAddressType { get; set; }
		#endregion
		
		#region local properties
		/// <summary>
		/// The current status value.
		/// </summary>
		internal byte InstanceStatus { get; private set; }
		#endregion
		
		#region ICommunicate implementation
		public override void Execute()
		{
			#region Destination Address/es and Address Byte building
			switch (this.AddressType)
			{
				case DALIAddressType.Short:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0x7F;
					this.AddressByte |= 0x01;
					break;
				case DALIAddressType.Group:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0xBF;
					this.AddressByte |= 0x81;
					break;
				case DALIAddressType.Broadcast:
					this.AddressByte = 0xFF;
					break;
				case DALIAddressType.BroadcastUnaddr:
					this.AddressByte = 0xFD;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
			}
			#endregion
			
			#region Instance Address/es and Instance Byte building
			switch (this.InstanceAddressType)
			{
				case DALIInstanceAddressType.Number:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					break;
				case DALIInstanceAddressType.Group:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0x80;
					break;
				case DALIInstanceAddressType.Type:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0xC0;
					break;
				case DALIInstanceAddressType.FeatureNumber:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0x20;
					break;
				case DALIInstanceAddressType.FeatureGroup:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0xA0;
					break;
				case DALIInstanceAddressType.FeatureType:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0x60;
					break;
				case DALIInstanceAddressType.FeatureBroadcast:
					this.InstanceByte = 0xFD;
					break;
				case DALIInstanceAddressType.Broadcast:
					this.InstanceByte = 0xFF;
					break;
				case DALIInstanceAddressType.FeatureDevice:
					this.InstanceByte = 0xFC;
					break;
				case DALIInstanceAddressType.Device:
					this.InstanceByte = 0xFE;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "InstanceAddressType");
			}
			#endregion
			
			base.Execute();
			
			// ret value switch
			this.InstanceStatus = this.SlaveResponse.ResponseData;
			base.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}		
		#endregion
	}
	
	// Description: This class gets the instance type from a single control device.
	internal class QueryInstanceType : DALICommand, IDeviceAddress, IInstanceAddress
	{
		/// <summary>
		/// Creates a new QueryInstanceType instance.
		/// </summary>
		internal QueryInstanceType(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            OpcodeByte = 0x80;
			RepeatCommand = false;
			WaitingForResponse = true;
            Address = 0;
            AddressType = DALIAddressType.Short;
            InstanceAddress = 0;
            InstanceAddressType = DALIInstanceAddressType.Number;
		}
					
		#region IDeviceAddress implementation
		// DeviceAddress
		public byte Address { get; set; }
		
		// DeviceAddressType
		public DALIAddressType AddressType { get; set; }
		#endregion
		
		#region IAddressingInstrument implementation
		// InstanceAddress
		public byte InstanceAddress { get; set; }
		
		// InstanceAddressType
		public DALIInstanceAddressType InstanceAddressType { get; set; }
		#endregion
		
		#region local properties	
		/// <summary>
		/// Instance Type.
		/// </summary>
		internal byte InstanceType { get; private set; }
		#endregion
		
		#region ICommunicate implementation
		public override void Execute()
		{
			#region Destination Address/es and Address Byte building
			switch (this.AddressType)
			{
				case DALIAddressType.Short:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0x7F;
					this.AddressByte |= 0x01;
					break;
				case DALIAddressType.Group:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0xBF;
					this.AddressByte |= 0x81;
					break;
				case DALIAddressType.Broadcast:
					this.AddressByte = 0xFF;
					break;
				case DALIAddressType.BroadcastUnaddr:
					this.AddressByte = 0xFD;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
			}
			#endregion
			
			#region Instance Address/es and Instance Byte building
			switch (this.InstanceAddressType)
			{
				case DALIInstanceAddressType.Number:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					break;
				case DALIInstanceAddressType.Group:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0x80;
					break;
				case DALIInstanceAddressType.Type:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0xC0;
					break;
				case DALIInstanceAddressType.FeatureNumber:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0x20;
					break;
				case DALIInstanceAddressType.FeatureGroup:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0xA0;
					break;
				case DALIInstanceAddressType.FeatureType:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0x60;
					break;
				case DALIInstanceAddressType.FeatureBroadcast:
					this.InstanceByte = 0xFD;
					break;
				case DALIInstanceAddressType.Broadcast:
					this.InstanceByte = 0xFF;
					break;
				case DALIInstanceAddressType.FeatureDevice:
					this.InstanceByte = 0xFC;
					break;
				case DALIInstanceAddressType.Device:
					this.InstanceByte = 0xFE;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "InstanceAddressType");
			}
			#endregion
			
			base.Execute();
			
            // ret value switch
			this.InstanceType = this.SlaveResponse.ResponseData;
			base.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}		
		#endregion
	}
	
	// Description: This class gets the number of instances from the control device or broadcasts it to the whole bus.
	internal class QueryNumberOfInstances : DALICommand, IDeviceAddress
    {
		/// <summary>
		/// Creates a new QueryNumberOfInstances instance.
		/// </summary>
		internal QueryNumberOfInstances(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            InstanceByte = 0xFE;
			OpcodeByte = 0x35;
			RepeatCommand = false;
			WaitingForResponse = true;
            Address = 0;
            AddressType = DALIAddressType.Short;
		}
					
		#region IDeviceAddress implementation
		// DeviceAddress
		public byte Address { get; set; }
		
		// DeviceAddressType
		public DALIAddressType AddressType { get; set; }
		#endregion
		
		#region local properties	
		/// <summary>
		/// Number of instances.
		/// </summary>
		internal byte NumberOfInstances { get; private set; }
		#endregion
		
		#region ICommunicate implementation
		public override void Execute()
		{
			#region Destination Address/es and Address Byte building
			switch (this.AddressType)
			{
				case DALIAddressType.Short:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0x7F;
					this.AddressByte |= 0x01;
					break;
				case DALIAddressType.Group:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0xBF;
					this.AddressByte |= 0x81;
					break;
				case DALIAddressType.Broadcast:
					this.AddressByte = 0xFF;
					break;
				case DALIAddressType.BroadcastUnaddr:
					this.AddressByte = 0xFD;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
			}
			#endregion			

			base.Execute();
			
			// ret value switch
			this.NumberOfInstances = this.SlaveResponse.ResponseData;
			base.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}		
		#endregion
	}
	
	// Description: This class gets the information if one or more control devices working in the bus are in an operating mode different from the normal operating mode.
	internal class QueryOperationMode : DALICommand, IDeviceAddress
	{
		/// <summary>
		/// Creates a new QueryOperationMode instance.
		/// </summary>
		internal QueryOperationMode(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.InstanceByte = 0xFE;
            OpcodeByte = 0x3E;
			RepeatCommand = false;
			WaitingForResponse = true;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }
					
		#region IDeviceAddress implementation
		// DeviceAddress
		public byte Address { get; set; }
		
		// DeviceAddressType
		public DALIAddressType AddressType { get; set; }
		#endregion
		
		#region local properties		
		/// <summary>
		/// Operation Mode.
		/// </summary>
		internal byte OperationMode { get; private set; }
		#endregion
		
		#region ICommunicate implementation
		public override void Execute()
		{
			#region Destination Address/es and Address Byte building
			switch (this.AddressType)
			{
				case DALIAddressType.Short:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0x7F;
					this.AddressByte |= 0x01;
					break;
				case DALIAddressType.Group:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0xBF;
					this.AddressByte |= 0x81;
					break;
				case DALIAddressType.Broadcast:
					this.AddressByte = 0xFF;
					break;
				case DALIAddressType.BroadcastUnaddr:
					this.AddressByte = 0xFD;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
			}
			#endregion			

			base.Execute();
			
			// ret value switch
			this.OperationMode = this.SlaveResponse.ResponseData;
			base.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}		
		#endregion
	}

    /// <summary>
    /// <para>Description: This class gets the information if a device has one or more unacknowledged power cycle notifications.</para>
    /// </summary>
	internal class QueryPowerCycleNotification : DALICommand, IDeviceAddress
	{
		/// <summary>
		/// Creates a new QueryPowerCycleNotification instance.
		/// </summary>
		internal QueryPowerCycleNotification(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.InstanceByte = 0xFE;
            this.OpcodeByte = 0x45;
			RepeatCommand = false;
			WaitingForResponse = true;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

		#region IDeviceAddress implementation
		// DeviceAddress
		public byte Address { get; set; }
		
		// DeviceAddressType
		public DALIAddressType AddressType { get; set; }
		#endregion		
		
		#region local properties
		/// <summary>
		/// Power cycle notification
		/// </summary>
		internal bool PowerCycleNotification { get; private set; }
		#endregion
		
		#region ICommunicate implementation
		public override void Execute()
		{
			#region Destination Address/es and Address Byte building
			switch (this.AddressType)
			{
				case DALIAddressType.Short:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0x7F;
					this.AddressByte |= 0x01;
					break;
				case DALIAddressType.Group:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0xBF;
					this.AddressByte |= 0x81;
					break;
				case DALIAddressType.Broadcast:
					this.AddressByte = 0xFF;
					break;
				case DALIAddressType.BroadcastUnaddr:
					this.AddressByte = 0xFD;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
			}
			#endregion			

			// Preset to false so that a timeout, which is caught below, leaves a defined result.
			this.PowerCycleNotification = false;
			try
			{
				base.Execute();
				
				// ret value switch
				if (this.SlaveResponse.ResponseData == 255)
				{
					this.PowerCycleNotification = true;
				}
			}
			catch (TimeoutSlaveResponseException)
			{
				this.PowerCycleNotification = false;
			}
			
			base.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}		
		#endregion
	}
	
	// Description: This class reads the three bytes of a control device random address.
	internal class QueryRandomAddress : DALICommand, IDeviceAddress
	{
		/// <summary>
		/// Creates a new QueryRandomAddress instance.
		/// </summary>
		internal QueryRandomAddress(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.InstanceByte = 0xFE;
			RepeatCommand = false;
			WaitingForResponse = true;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }
					
		#region IDeviceAddress implementation
		// DeviceAddress
		public byte Address { get; set; }
		
		// DeviceAddressType
		public DALIAddressType AddressType { get; set; }
		#endregion		
		
		#region local properties				
		/// <summary>
		/// Random Address
		/// </summary>
		internal uint RandomAddress { get; private set; }
		#endregion
		
		#region ICommunicate implementation
		public override void Execute()
		{
			#region Destination Address/es and Address Byte building
			switch (this.AddressType)
			{
				case DALIAddressType.Short:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0x7F;
					this.AddressByte |= 0x01;
					break;
				case DALIAddressType.Group:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0xBF;
					this.AddressByte |= 0x81;
					break;
				case DALIAddressType.Broadcast:
					this.AddressByte = 0xFF;
					break;
				case DALIAddressType.BroadcastUnaddr:
					this.AddressByte = 0xFD;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
			}
			#endregion		

            // Three separate queries, one per byte, share the address byte built above. Each call
            // overwrites SlaveResponse, so every byte is copied out before the next send.
            this.OpcodeByte = 0x39;
			base.Execute();
			byte b0 = this.SlaveResponse.ResponseData;

            this.OpcodeByte = 0x3A;
            base.Execute();
            byte b1 = this.SlaveResponse.ResponseData;
            
            this.OpcodeByte = 0x3B;
            base.Execute();
            byte b2 = this.SlaveResponse.ResponseData;
            
            // join the three bytes of the random address, the first byte read being the highest
            this.RandomAddress = b2 | ((uint)b1 << 8) | ((uint)b0 << 16);           			
			base.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}		
		#endregion
	}
	
	// Description: This class gets the resolution from an individual instance.
	internal class QueryResolution : DALICommand, IDeviceAddress, IInstanceAddress
	{
		/// <summary>
		/// Creates a new QueryResolution instance.
		/// </summary>
		internal QueryResolution(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            OpcodeByte = 0x81;
			RepeatCommand = false;
			WaitingForResponse = true;
            Address = 0;
            AddressType = DALIAddressType.Short;
            InstanceAddress = 0;
            InstanceAddressType = DALIInstanceAddressType.Number;
        }		
		#region IDeviceAddress implementation
		// DeviceAddress
		public byte Address { get; set; }
		
		// DeviceAddressType
		public DALIAddressType AddressType { get; set; }
		#endregion		
		
		#region IAddressingInstrument implementation
		// InstanceAddress
		public byte InstanceAddress { get; set; }
		
		// InstanceAddressType
		public DALIInstanceAddressType InstanceAddressType { get; set; }
		#endregion
		
		#region local properties		

		// Returns the resolution in bits
		internal byte Resolution { get; private set; }
		#endregion
		
		#region ICommunicate implementation
		public override void Execute()
		{
			#region Destination Address/es and Address Byte building
			switch (this.AddressType)
			{
				case DALIAddressType.Short:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0x7F;
					this.AddressByte |= 0x01;
					break;
				case DALIAddressType.Group:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0xBF;
					this.AddressByte |= 0x81;
					break;
				case DALIAddressType.Broadcast:
					this.AddressByte = 0xFF;
					break;
				case DALIAddressType.BroadcastUnaddr:
					this.AddressByte = 0xFD;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
			}
			#endregion
			
			#region Instance Address/es and Instance Byte building
			switch (this.InstanceAddressType)
			{
				case DALIInstanceAddressType.Number:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					break;
				case DALIInstanceAddressType.Group:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0x80;
					break;
				case DALIInstanceAddressType.Type:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0xC0;
					break;
				case DALIInstanceAddressType.FeatureNumber:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0x20;
					break;
				case DALIInstanceAddressType.FeatureGroup:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0xA0;
					break;
				case DALIInstanceAddressType.FeatureType:
					this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
					this.InstanceByte |= 0x60;
					break;
				case DALIInstanceAddressType.FeatureBroadcast:
					this.InstanceByte = 0xFD;
					break;
				case DALIInstanceAddressType.Broadcast:
					this.InstanceByte = 0xFF;
					break;
				case DALIInstanceAddressType.FeatureDevice:
					this.InstanceByte = 0xFC;
					break;
				case DALIInstanceAddressType.Device:
					this.InstanceByte = 0xFE;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "InstanceAddressType");
			}
			#endregion
			
			base.Execute();
			
			// ret value switch
			this.Resolution = this.SlaveResponse.ResponseData;
			base.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}		
		#endregion
	}
	
	// Description: This class gets a value from a memory cell in one individual control device.
	internal class ReadMemoryLocation : DALICommand, IDeviceAddress
	{
		/// <summary>
		/// This holds its own SetDTR1DTR0 command, built on the same terminal and interface, to
		/// load the bank and offset before reading.
		/// </summary>
		private SetDTR1DTR0 SetDTR1DTR0;
		
		/// <summary>
		/// Creates a new ReadMemoryLocation instance.
		/// </summary>
		internal ReadMemoryLocation(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.InstanceByte = 0xFE;
            OpcodeByte = 0x3C;
			RepeatCommand = false;
			WaitingForResponse = true;
            Address = 0;
            AddressType = DALIAddressType.Short;
			this.SetDTR1DTR0 = new SetDTR1DTR0(terminalInfo, deviceCommunicationInterface);
		}		
		#region IDeviceAddress implementation
		// DeviceAddress
		public byte Address { get; set; }
		
		// DeviceAddressType
		public DALIAddressType AddressType { get; set; }
		#endregion
		
		#region local properties	
		/// <summary>
		/// This parameter is used only when some calls to the same memory bank are done. The DTR0 contents is changed in the
        /// SRECV because the slave automatically "increase" the DTR0 content. Not needed the SetDTR1DTR0 command. If true the
        /// command can be performed faster.
		/// </summary>
		internal bool ContinueReading { get; set; }
		
		/// <summary>
		/// Memory Bank
		/// </summary>
		internal byte MemoryBank { get; set; }
		
		/// <summary>
		/// Offset
		/// </summary>
		internal byte Offset { get; set; }
		
		/// <summary>
		/// Value returned
		/// </summary>
		internal byte Value { get; private set; }
		#endregion
		
		#region ICommunicate implementation
		public override void Execute()
		{
			#region Destination Address/es and Address Byte building
			switch (this.AddressType)
			{
				case DALIAddressType.Short:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0x7F;
					this.AddressByte |= 0x01;
					break;
				case DALIAddressType.Group:
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0xBF;
					this.AddressByte |= 0x81;
					break;
				case DALIAddressType.Broadcast:
					this.AddressByte = 0xFF;
					break;
				case DALIAddressType.BroadcastUnaddr:
					this.AddressByte = 0xFD;
					break;
				default:
					throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
			}
			#endregion						
			
			// With ContinueReading set, the DTR values left on the device by the previous read are
			// used as they stand. The first read of a sequence must therefore leave
			// ContinueReading false, or the read may come from whatever location the device last
			// pointed to.
			if (!this.ContinueReading)
			{
				// DTR0 carries the offset and DTR1 the memory bank. They must be loaded before the
				// read opcode is sent.
				this.SetDTR1DTR0.DTR0 = this.Offset;
				this.SetDTR1DTR0.DTR1 = this.MemoryBank;
				this.SetDTR1DTR0.Execute();
			}
			
			// The address byte built above applies only to this read. The DTR setup command uses
			// its own fixed address byte.
			base.Execute();
			
			// ret value switch
			this.Value = this.SlaveResponse.ResponseData;
			base.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}		
		#endregion
	}
	
	#endregion


	#region Case 00101: Specific Commands
	
	// Description: This class initializes the control gears.
	internal class Initialise : DALICommand
	{
		/// <summary>
		/// Creates a new Initialise instance.
		/// </summary>
		internal Initialise(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            // Initialise, Randomise, ProgramShortAddress and the other commands in this group use
            // fixed address and instance bytes. The variable part goes in the opcode byte, or is
            // fixed as well.
            AddressByte = 0xC1;
			InstanceByte = 0x01;
			// The frame is sent with repetition and no reply is expected. The same applies to
			// Randomise.
			RepeatCommand = true;
			WaitingForResponse = false;
		}
							
		#region local properties
		/// <summary>
		/// The parameter must be 0xFF to initialise all the devices or the short address of the
		/// device to be initialised.
		/// </summary>
		internal byte Parameter { get; set; }
		#endregion
		
		#region ICommunicate implementation
		public override void Execute()
		{
			// Parameter is passed through unchanged: 0xFF for all devices or a short address, as
			// the property comment states. It is not range-checked here.
			this.OpcodeByte = this.Parameter;
			
			base.Execute();
			
			// The event always reports broadcast/255, whatever Parameter selected.
			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
		}
		#endregion
	}
	
	// Description: This class sets the DALI short address and sends it to the selected control device or broadcasts it to the whole bus.
	internal class ProgramShortAddress : DALICommand
	{
		/// <summary>
		/// Creates a new ProgramShortAddress instance.
		/// </summary>
		internal ProgramShortAddress(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
		    this.DataFrameType = DALIDataFrameType.DALI24Bit;
		    AddressByte = 0xC1;
			InstanceByte = 0x08;
			RepeatCommand = false;
			WaitingForResponse = false;
		}
							
		#region local properties
		/// <summary>
		/// The parameter the address or 0xFF to delete the address.
		/// </summary>
		internal byte ShortAddress { get; set; }
		#endregion
		
		#region ICommunicate implementation
		public override void Execute()
		{
            // Values above 63 are replaced by 0xFF, which the property comment gives as deleting
            // the address. Example: 64 is sent as 0xFF.
            OpcodeByte = this.ShortAddress >= 0 && this.ShortAddress <= 63 ? this.ShortAddress : (byte)0xFF;
			
			base.Execute();
			
			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
		}
		#endregion
	}
	
	// Description: This class sends the randomize command to control devices.
	internal class Randomise : DALICommand
	{
		/// <summary>
		/// Creates a new Randomise instance.
		/// </summary>
		internal Randomise(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            AddressByte = 0xC1;
			InstanceByte = 0x02;
			OpcodeByte = 0x00;
			RepeatCommand = true;
			WaitingForResponse = false;
		}
							
		#region ICommunicate implementation
		public override void Execute()
		{
			base.Execute();
			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
		}		
		#endregion
	}
	
	// Description: This class store a value in DTR1 and DTR2.
	internal class SetDTR2DTR1 : DALICommand
	{
		/// <summary>
		/// Creates a new SetDTR2DTR1 instance.
		/// </summary>
		internal SetDTR2DTR1(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            AddressByte = 0xC9;
			RepeatCommand = false;
			WaitingForResponse = false;
		}
							
		#region local properties
		/// <summary>
		/// The parameter that store in DTR1.
		/// </summary>
		internal byte DTR1 { get; set; }
		
		/// <summary>
		/// The parameter that store in DTR2.
		/// </summary>
		internal byte DTR2 { get; set; }
		#endregion
		
		#region ICommunicate implementation
		public override void Execute()
		{
			// DTR2 goes in the instance byte and DTR1 in the opcode byte, so one frame loads both
			// registers.
			this.InstanceByte = this.DTR2;
			this.OpcodeByte = this.DTR1;
			
			base.Execute();
			
			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
		}		
		#endregion
	}
	
	// Description: This class stores a value in DTR0 and DTR1.
	internal class SetDTR1DTR0 : DALICommand
	{
		/// <summary>
		/// Creates a new SetDTR1DTR0 instance.
		/// </summary>
		internal SetDTR1DTR0(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.AddressByte = 0xC7;
			RepeatCommand = false;
			WaitingForResponse = false;
		}
							
		#region local properties
		/// <summary>
		/// The parameter that store in DTR0.
		/// </summary>
		internal byte DTR0 { get; set; }
		
		/// <summary>
		/// The parameter that store in DTR1.
		/// </summary>
		internal byte DTR1 { get; set; }
		#endregion
		
		#region ICommunicate implementation
		public override void Execute()
		{
		    // DTR1 goes in the instance byte and DTR0 in the opcode byte. ReadMemoryLocation and
		    // WriteMemoryLocation rely on this to set the bank and offset in one frame.
		    this.InstanceByte = this.DTR1;
		    this.OpcodeByte = this.DTR0;
			
			base.Execute();
			
			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
		}	
		#endregion	
	}
	
	// Description: This class stores a value into a memory cell in one individual device.
	internal class WriteMemoryLocation : DALICommand
	{
		/// <summary>
		/// This holds its own SetDTR1DTR0 instance to load the bank and offset before writing.
		/// </summary>
		private SetDTR1DTR0 SetDTR1DTR0;
		
		/// <summary>
		/// Creates a new WriteMemoryLocation instance.
		/// </summary>
		internal WriteMemoryLocation(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            AddressByte = 0xC1;
			InstanceByte = 0x20;
			RepeatCommand = false;
			WaitingForResponse = true;
			this.SetDTR1DTR0 = new SetDTR1DTR0(terminalInfo, deviceCommunicationInterface);
		}
								
		#region local properties
		/// <summary>
		/// This parameter is used only when some calls to the same memory bank are done. The
        /// DTR0 contents is changed in the
        /// SRECV because the slave automatically "increase" the DTR0 contents
		/// Not needed the SetDTR1DTR0 command. If true the command can be performed faster.
		/// </summary>
		internal bool ContinueWriting { get; set; }
		
		/// <summary>
		/// Memory Bank
		/// </summary>
		internal byte MemoryBank { get; set; }
		
		/// <summary>
		/// Offset
		/// </summary>
		internal byte Offset { get; set; }
		
		/// <summary>
		/// Value
		/// </summary>
		internal byte Value { get; set; }
		
		/// <summary>
		/// If No Reply is true the device doesn't send a response after the command exists
		/// in TIMER mode.
		/// </summary>
		internal bool NoReply { get; set; }
		#endregion
		
		#region ICommunicate implementation
		public override void Execute()
		{			
			// As with reading, ContinueWriting skips reloading the DTRs and relies on the device's
			// current DTR0 position. The first write of a sequence needs it false.
			if (!this.ContinueWriting)
			{
				this.SetDTR1DTR0.DTR0 = this.Offset;
				this.SetDTR1DTR0.DTR1 = this.MemoryBank;
				this.SetDTR1DTR0.Execute();
			}
			
			// NoReply switches both the reply wait and the instance byte (0x21 instead of 0x20).
			// The two must change together, or the code would wait for a reply the device does not
			// send.
			this.WaitingForResponse = !this.NoReply;
			this.InstanceByte = this.NoReply ? (byte)0x21 : (byte)0x20;		
			// The value to store travels in the opcode byte.
			this.OpcodeByte = this.Value;
			
			base.Execute();
			
			// The event is raised before the echo check below, so listeners are notified even when
			// the write then fails.
			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
			
			// When a reply is expected it must equal the written value. A mismatch raises
			// ApplicationException. With NoReply set, the check is skipped.
			if (this.Value != this.SlaveResponse.ResponseData && !this.NoReply)
			{
				throw new ApplicationException(Properties.Resources.ErrorWhileExecutingDALICommand);
			}
		}		
		#endregion
	}
	
	// Description: This class store a value in DTR1.
	internal class SetDTR1 : DALICommand
	{
		/// <summary>
		/// Creates a new SetDTR1 instance.
		/// </summary>
		internal SetDTR1(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            // SetDTR0, SetDTR1 and SetDTR2 each load one register from the opcode byte and differ
            // only in their instance byte (0x30, 0x31, 0x32). None of them waits for a reply.
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            AddressByte = 0xC1;
			InstanceByte = 0x31;
			RepeatCommand = false;
			WaitingForResponse = false;
		}
							
		#region local properties
		/// <summary>
		/// The parameter that write in DTR1.
		/// </summary>
		internal byte DTR1 { get; set; }
		#endregion
		
		#region ICommunicate implementation
		public override void Execute()
		{
			OpcodeByte = this.DTR1;
			
			base.Execute();
			
			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
		}
		#endregion
	}
	
	// Description: This class store a value in DTR2.
	internal class SetDTR2 : DALICommand
	{
		/// <summary>
		/// Creates a new SetDTR2 instance.
		/// </summary>
		internal SetDTR2(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            AddressByte = 0xC1;
			InstanceByte = 0x32;
			RepeatCommand = false;
			WaitingForResponse = false;
		}
							
		#region local properties
		/// <summary>
		/// The parameter that write in DTR2.
		/// </summary>
		internal byte DTR2 { get; set; }
		#endregion
		
		#region ICommunicate implementation
		public override void Execute()
		{
			OpcodeByte = this.DTR2;
			
			base.Execute();
			
			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
		}
		#endregion
	}
	
	// Description: This class store a value in DTR0.
	internal class SetDTR0 : DALICommand
	{
		/// <summary>
		/// Creates a new SetDTR0 instance.
		/// </summary>
		internal SetDTR0(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            AddressByte = 0xC1;
			InstanceByte = 0x30;
			RepeatCommand = false;
			WaitingForResponse = false;
		}
							
		#region local properties
		/// <summary>
		/// The parameter that write in DTR0.
		/// </summary>
		internal byte DTR0 { get; set; }
		#endregion
		
		#region ICommunicate implementation
		public override void Execute()
		{
			OpcodeByte = this.DTR0;
			
			base.Execute();
			
			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
		}
		#endregion
	}
	
	// Description: This class sends a search address to the control devices, one byte at a time.
	internal class SetSearchAddress : DALICommand
	{
		/// <summary>
		/// Creates a new SetSearchAddress instance.
		/// </summary>
		internal SetSearchAddress(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            AddressByte = 0xC1;
			RepeatCommand = false;
			WaitingForResponse = false;
		}							
		#region local properties
		/// <summary>
		/// The search address to send.
		/// </summary>
		internal uint SearchAddress { get; set; }
		#endregion
		
		#region ICommunicate implementation
		/// <summary>
		/// The 24-bit search address is sent as three frames, each with its own instance byte. Bits
		/// above 23 are ignored.
		/// </summary>
		public override void Execute()
		{
			// send the low byte of the search address
			this.InstanceByte = 0x07;						   
			// Example: for 0x123456, 0x56 goes with instance 0x07, then 0x34 with 0x06, then 0x12
			// with 0x05. The low byte goes first.
			this.OpcodeByte = (byte)(this.SearchAddress & 0x0000FF);
			
			base.Execute();
			
			// send the middle byte of the search address
			this.InstanceByte = 0x06;						   
			this.OpcodeByte = (byte)((this.SearchAddress & 0x00FF00) >> 8);
			
			base.Execute();
			
			// send the high byte of the search address
			this.InstanceByte = 0x05;						   
			this.OpcodeByte = (byte)((this.SearchAddress & 0xFF0000) >> 16);
			
			base.Execute();
			
			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
		}
		#endregion
	}
	
	// Description: This class sends the terminate command to control devices.
	internal class Terminate : DALICommand
	{
		/// <summary>
		/// Creates a new Terminate instance.
		/// </summary>
		internal Terminate(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            AddressByte = 0xC1;
			InstanceByte = 0x00;
			OpcodeByte = 0x00;
			RepeatCommand = false;
			WaitingForResponse = false;
		}
							
		#region ICommunicate implementation
		public override void Execute()
		{
			base.Execute();
			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
		}		
		#endregion
	}
	
	// Description: This class verifies the correctness of the address a control device has previously been allocated with a "ProgramShortAddress()".
	internal class VerifyShortAddress : DALICommand
	{
		/// <summary>
		/// Creates a new VerifyShortAddress instance.
		/// </summary>
		internal VerifyShortAddress(AldeLio.Terminal.TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
		{
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            AddressByte = 0xC1;
			InstanceByte = 0x09;
			RepeatCommand = false;
			WaitingForResponse = true;
		}
							
		#region local properties
		/// <summary>
		/// The parameter is the control device short address 0 to 63.
		/// </summary>
		internal byte ShortAddress { get; set; }
		
		/// <summary>
		/// The answer is returned by the SlaveResponse.
		/// </summary>
		internal bool Answer { get; private set; }
		#endregion
		
		#region ICommunicate implementation
		public override void Execute()
		{
            // Same range rule as ProgramShortAddress: values above 63 are sent as 0xFF.
            this.OpcodeByte = this.ShortAddress >= 0 && this.ShortAddress <= 63 ? this.ShortAddress : (byte)0xFF;
			
			// Answer is true only when a reply arrived. A timeout means no device holds that
			// address and is not treated as an error. Other exceptions still propagate, and the
			// event is then not raised.
			this.Answer = false;
			try
			{
				base.Execute();
				// The reply value itself is not inspected; any reply counts as a match.
				this.Answer = true;
			}
			catch (TimeoutSlaveResponseException)
			{
				this.Answer = false;         	
			}
			
			base.OnCommandExecuted(new CommandExecutedEventArgs(DALIAddressType.Broadcast, 255, null));
		}		
		#endregion
	}
    #endregion
    #endregion
}
