using System.Collections.Generic;
using System.Linq;

namespace CALRIZATermKL6831KL6841.Model
{
    /// <summary>
    /// Represents a line of devices.
    /// </summary>
    internal class Line
    {
        #region Creational ##################################################
        /// <summary>
        /// Prevents a default instance of the <see cref="Line"/> class from being created.
        /// </summary>
        private Line()
        {
            this.Devices = new List<Device>();
        }
        #endregion ##########################################################

        #region Properties ##################################################
        /// <summary>
        /// Gets or sets the list of all available devices.
        /// </summary>
        public List<Device> Devices { get; set; }

        /// <summary>
        /// Created on first access to Instance, so every caller shares the same Devices list.
        /// </summary>
        private static Line instance;
        /// <summary>
        /// Gets the single instance of the line.
        /// </summary>
        public static Line Instance 
        {
            get 
            {
                // Later calls return this same instance, so the device list lives for the whole
                // process.
                if (instance == null)
                    instance = new Line();

                return instance;
            }
        }
        #endregion ##########################################################
    }
}
