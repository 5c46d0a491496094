/*
 * Nested value types for ControlGear: a memory bank cell addressed by bank and offset, parameter
 * and scene entries each with an error flag, and enums naming parameters and access rights.
 */
using System;
using System.Windows.Forms;

namespace AldeLio.Controls
{
    public partial class ControlGear: UserControl
    {
        private struct MemoryBankItem
        {
            public Byte memoryBank;
            public Byte offset;
            /// <summary>
            /// Nullable, so a cell can hold no value at all, distinct from any byte.
            /// </summary>
            public Byte? value;
        }
        private struct ParameterItem
        {
            public ParameterId id;
            /// <summary>
            /// Typed as Object so one entry can hold any parameter's value; readers must cast it.
            /// </summary>
            public Object value;
            public Boolean error;
        }
        private struct SceneItem
        {
            public Byte id;
            public Byte value;
            public Boolean error;
        }
        private enum ParameterId
        {
            ActualLevel,
            MaxLevel,
            MinLevel,
            FadeRate,
            FadeTime,
            ExtendedFadeTimeBase,
            ExtendedFadeTimeMultiplier,
            PowerOnLevel,
            SystemFailureLevel,
            DTR0,
            DTR1,
            DTR2,
            PhysicalMinimum,
            Status,
            LightSourceTypes
        }
        private enum AccessRights
        {
            Writeable,
            ReadOnly,
            Lockable
        }
    
    }

}
