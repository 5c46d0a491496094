/*
 * Keeps one process-wide Line that holds lists of control gears and control devices, created the
 * first time Instance is read.
 */
using System.Collections.Generic;

namespace AldeLio.Model
{
    class Line
    {
        private static Line instance;
        /// <summary>
        /// Private, so callers must go through Instance; both lists start empty rather than null.
        /// </summary>
        private Line()
        {
            ControlGears = new List<ControlGear>();
            ControlDevices = new List<ControlDevice>();
        }
        public List<ControlGear> ControlGears { get; set; }
        public List<ControlDevice> ControlDevices { get; set; }
        public static Line Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Line();
                }
                return instance;
            }
        }
    }
}
