/*
 * Event schemes numbered 0 (Instance) to 4 (InstanceGroup), with -1 for Unknown.
 */
namespace AldeLio {
	internal enum DALIEventScheme {
		Unknown = -1,
		
		Instance,
		Device,
		DeviceInstance,
		DeviceGroup,
		InstanceGroup
	}
}
