/*
 * Runs Part 102 commands against the sample bus. Each test builds a command with the bus's
 * TerminalInfo and terminal, sets a short address and calls Execute. It then compares the result
 * with the value the addressed gear holds itself.
 */
using AldeLio;
using AldeLio.Commands.Part102;
using Xunit;

namespace Tests.Part001
{
    public class CommandTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets its own Bus. The
        /// SetMaxLevel write in one test does not reach the others.
        /// </summary>
        private readonly Bus bus = new Bus();

        [Fact]
        public void QueryReturnsTheGearsValue()
        {
            QueryActualLevel query = new QueryActualLevel(bus.Info, bus.Terminal) { Address = 1, AddressType = DALIAddressType.Short };
            query.Execute();
            Assert.Equal(bus.Gear(1).Variable("ActualLevel"), query.ActualLevel);
        }

        [Fact]
        public void QueryToAnEmptyAddressTimesOut()
        {
            // No gear sits at short address 40, so the query gets no answer and Execute throws.
            QueryActualLevel query = new QueryActualLevel(bus.Info, bus.Terminal) { Address = 40, AddressType = DALIAddressType.Short };
            Assert.Throws<TimeoutSlaveResponseException>(() => query.Execute());
        }

        [Fact]
        public void ConfigurationCommandChangesWhatTheQueryReads()
        {
            new SetMaxLevel(bus.Info, bus.Terminal) { Address = 1, AddressType = DALIAddressType.Short, MaxLevel = 180 }.Execute();
            QueryMaxLevel query = new QueryMaxLevel(bus.Info, bus.Terminal) { Address = 1, AddressType = DALIAddressType.Short };
            query.Execute();
            Assert.Equal(180, query.MaxLevel);
            // The write is checked twice: once through a bus query and once in the gear's stored
            // variable.
            Assert.Equal(180, bus.Gear(1).Variable("MaxLevel"));
        }
    }
}
