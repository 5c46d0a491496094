/*
 * Value type pairing an int error code with a byte named addressedDevices.
 */
namespace CALRIZATermKL6831KL6841.Controls
{
    struct AddressingInfo
    {
        public int errorCode;
        public byte addressedDevices;
    }
}
