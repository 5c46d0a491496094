using System;

namespace CALRIZATermKL6831KL6841
{
    /// <summary>
    /// Response of the SMI-slave.
    /// </summary>
    enum SMISlaveResponse
    {
        /// <summary>
        /// Set before each exchange and kept whenever the exchange throws before a reply is
        /// checked.
        /// </summary>
        undefined,
        /// <summary>
        /// Value Start of text
        /// </summary>
        STX,
        /// <summary>
        /// Value Acknowledge
        /// </summary>
        ACK,
        /// <summary>
        /// Value No acknowledge
        /// </summary>
        NACK
    }

    /// <summary>
    /// Type of the SMI-address
    /// </summary>
    enum SMIAddressType
    {
        /// <summary>
        /// Address is dedicated by the manufacturer.
        /// </summary>
        Manufacturer = 0,
        /// <summary>
        /// Individual address
        /// </summary>
        Address = 1,
        /// <summary>
        /// Address of a group
        /// </summary>
        Group = 2,
        /// <summary>
        /// Unique device identification -SlaveId
        /// </summary>
        SlaveId = 3,
        /// <summary>
        /// Broandcast to any devices
        /// </summary>
        Broadcast = 4

    }

    /// <summary>
    /// Commnad type of a SMI service
    /// </summary>
    enum SMICommandType
    {
        /// <summary>
        /// Write service (master to slave).
        /// </summary>
        Write = 0,
        /// <summary>
        /// Read service (slave to master).
        /// </summary>
        Read = 1
    }

    /// <summary>
    /// Respond format of a SMI service
    /// </summary>
    enum SMIResponseFormat
    {
        /// <summary>
        /// Diagnostic response telegram.
        /// </summary>
        Diagnosis = 0,
        /// <summary>
        /// Standard response telegram.
        /// </summary>
        Standard = 1
    }

}
