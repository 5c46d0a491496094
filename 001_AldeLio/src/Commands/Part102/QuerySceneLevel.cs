/*
 * Queries the level stored for one scene at the target in Address and AddressType and keeps the
 * reply byte in SceneLevel. After the address byte is built, Scene must be 0–15 or an
 * ArgumentException is thrown before any frame is sent. The opcode is 0xB0 + Scene, e.g. scene 3
 * gives 0xB3 and scene 15 gives 0xBF. The opcode is therefore set per call, not in the
 * constructor.
 */
using System;
using BKDCCOMLib;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102 {
	internal class QuerySceneLevel : DALICommand, IDeviceAddress {
		public byte Address { get; set; }
		public DALIAddressType AddressType { get; set; }
		internal byte Scene { get; set; }
		internal byte SceneLevel { get; private set; }

		internal QuerySceneLevel(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface) {
			this.DataFrameType = DALIDataFrameType.DALI16Bit;
			this.RepeatCommand = false;
			this.WaitingForResponse = true;

			this.Address = 0;
			this.AddressType = DALIAddressType.Short;
		}

		public override void Execute() {
			switch (this.AddressType) {
				case DALIAddressType.Short:
					// Short: e.g. address 10 gives 0x15.
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0x7F;
					this.AddressByte |= 0x01;
					break;
				case DALIAddressType.Group:
					// Group: e.g. group 2 gives 0x85.
					this.AddressByte = (byte)(this.Address << 1);
					this.AddressByte &= 0x9F;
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

			// check scene selection
			if (this.Scene > 15)
				throw new ArgumentException(Properties.Resources.InvalidParameter, "Scene");

			// set opcode byte according to selected scene
			this.OpcodeByte = (byte)(0xB0 + this.Scene);

			// Sent once; a wait for the reply follows, since WaitingForResponse is set.
			base.Execute();

			this.SceneLevel = base.SlaveResponse.ResponseData;

			base.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
		}
	}
}
