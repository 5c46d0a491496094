/*
 * Test timing selectors numbered 0 to 7 in declaration order, with MSB before LSB for each delay.
 */
namespace AldeLio {
	internal enum DALITestTiming {
		FunctionTestDelayTimeMSB,
		FunctionTestDelayTimeLSB,
		DurationTestDelayTimeMSB,
		DurationTestDelayTimeLSB,
		FunctionTestInterval,
		DurationTestInterval,
		TestExecutionTimeout,
		ProlongTime
	}
}
