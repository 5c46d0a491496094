/*
 * Contract for a runnable command; the DALI commands here raise CommandExecuted once Execute has
 * sent their frames.
 */
using System;

namespace AldeLio.Commands {
	internal interface ICommand {
		void Execute();

		event EventHandler<CommandExecutedEventArgs> CommandExecuted;
	}
}
