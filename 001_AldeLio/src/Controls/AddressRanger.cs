using System.Collections.Generic;

namespace AldeLio.Controls
{
    /// <summary>
    /// Carries the short addresses chosen in the <see cref="AddressFilterDialog"/> to a background
    /// worker.
    /// </summary>
    internal class AddressRanger
    {
        public List<byte> Addresses { get; set; }
    }
}
