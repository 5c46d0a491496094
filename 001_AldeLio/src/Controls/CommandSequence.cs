/*
 * Pairs a command with the device addresses it applies to; a default value leaves both null.
 */
using System.Collections.Generic;
using AldeLio.Commands;

namespace AldeLio.Controls {
	internal struct CommandSequence {
		public ICommand command;
		public List<IDeviceAddress> addressList;
	}
}
