/*
 * Builds and edits a grid that shows the bytes of one memory bank of a control gear, one row per
 * offset, with a caption and an access level for each. GetMemoryBankOffsetCaption maps a (bank,
 * offset) pair to a caption and an AccessRights value. AddMemoryBankEntryToGridView appends one
 * row, uses the new row's index as the offset, fills the row from that lookup and from the byte it
 * is given, and makes read-only rows uneditable. Two grid event handlers limit editing. A mouse
 * press selects the cell under the pointer, and only the value column may enter edit mode; its
 * pre-edit value is saved in the cell's Tag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AldeLio.Controls
{
    public partial class ControlGear : UserControl
    {
        /// <summary>
        /// Looks up the caption and access level for one byte of a memory bank. It works in two
        /// stages: a switch on the bank number and then on the offset picks the base text and
        /// rights, and a final step adds a suffix to the text based on those rights. Bank numbers
        /// 0, 1 and 202 to 207 have their own layouts. Any other bank number falls to a generic
        /// layout that knows only the three header bytes. Every branch sets both str and
        /// accessRights, so the out parameter is always assigned when the method returns.
        /// </summary>
        private string GetMemoryBankOffsetCaption(int memoryBank, int offset, out ControlGear.AccessRights accessRights)
        {
            // Holds the base caption chosen by the switch; the rights-based suffix is appended to
            // it after the switch ends.
            string str;
            // Offsets are compared with whole int values, so a caller can pass anything. Values
            // outside 0 to 254 are not rejected. Each bank's innermost else turns them into a
            // writeable "Reserved – not implemented" row.
            switch (memoryBank)
            {
                // Bank 0 has a layout unlike the other banks. Offset 1 is reserved and offset 2
                // holds the number of the last bank. It also has no indicator byte or lock byte,
                // so nothing in this bank is marked Lockable.
                case 0:
                    // Offsets 0 to 26 of bank 0 each have a fixed caption, and all but offset 1
                    // are read-only. The rest are sorted by range in the default branch.
                    switch (offset)
                    {
                        // Offset 0 of every bank, in every layout here, is the read-only "last
                        // accessible memory location" byte.
                        case 0:
                            str = "Address of last accessible memory location";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // This is the only fixed offset in bank 0 that is marked Writeable. It
                        // therefore gets no suffix and stays editable in the grid.
                        case 1:
                            str = "Reserved – not implemented";
                            accessRights = ControlGear.AccessRights.Writeable;
                            break;
                        // In bank 0, offset 2 holds the last bank number. The other layouts put
                        // the memory bank lock byte at this offset.
                        case 2:
                            str = "Number of last accessible memory bank";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // Offsets 3 to 8 are six GTIN bytes, ordered most significant first. The
                        // captions mark byte 0 as MSB and byte 5 as LSB.
                        case 3:
                            str = "GTIN byte 0 (MSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 4:
                            str = "GTIN byte 1";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 5:
                            str = "GTIN byte 2";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 6:
                            str = "GTIN byte 3";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 7:
                            str = "GTIN byte 4";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 8:
                            str = "GTIN byte 5 (LSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // Offsets 9 and 10 hold the major and minor firmware version as separate
                        // single bytes.
                        case 9:
                            str = "Firmware version (major)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 10:
                            str = "Firmware version (minor)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // Offsets 11 to 18 are an eight-byte identification number. Like the GTIN
                        // above, the MSB is at the lowest offset and the LSB at offset 18.
                        case 11:
                            str = "Identification number byte 0 (MSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 12:
                            str = "Identification number byte 1";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 13:
                            str = "Identification number byte 2";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 14:
                            str = "Identification number byte 3";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 15:
                            str = "Identification number byte 4";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 16:
                            str = "Identification number byte 5";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 17:
                            str = "Identification number byte 6";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 18:
                            str = "Identification number byte 7 (LSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // Offsets 19 and 20 give the hardware version, split into major and minor
                        // the same way as the firmware version.
                        case 19:
                            str = "Hardware version (major)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 20:
                            str = "Hardware version (minor)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // Here the rights are assigned before the caption, unlike the other cases.
                        // Both are set before the break, so the result is the same.
                        case 21:
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            str = "Version number (Part 101)";
                            break;
                        // Offsets 22 to 26 are read-only counts and version numbers that describe
                        // the bus unit. Each one uses a single byte.
                        case 22:
                            str = "Version number of all integrated control gear (Part 102)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 23:
                            str = "Version number of all integrated control devices (Part 103)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 24:
                            str = "Number of logical control device units in the bus unit";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 25:
                            str = "Number of logical control gear units in the bus unit";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 26:
                            str = "Index number of this logical control device unit";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // Bank 0 offsets past 26 are grouped into three ranges. These are the
                        // reserved block 27 to 127, the read-only block 128 to 254, and everything
                        // else.
                        default:
                            // For example, offset 100 lands here and gives "Reserved – not
                            // implemented" with Writeable rights, so its row can be edited and
                            // gets no suffix.
                            if (offset >= 27 && offset <= 127)
                            {
                                str = "Reserved – not implemented";
                                accessRights = ControlGear.AccessRights.Writeable;
                            }
                            else if (offset >= 128 && offset <= 254)
                            {
                                // Offset 200 lands here, and the suffix step turns it into
                                // "Additional control device information (read only)".
                                str = "Additional control device information";
                                accessRights = ControlGear.AccessRights.ReadOnly;
                            }
                            else
                            {
                                // Catches offset 255 and any value below 0 or above 255, because
                                // the two ranges above cover only 27 to 254.
                                str = "Reserved – not implemented";
                                accessRights = ControlGear.AccessRights.Writeable;
                            }
                            break;
                    }
                    // This break leaves the bank switch. The inner break only leaves the offset
                    // switch.
                    break;
                // Bank 1 starts with the three-byte header shared by the non-zero banks: last
                // location (read-only), indicator byte and lock byte (both writeable). Most of its
                // other fixed fields are Lockable, so they are shown with " (lockable)" and can be
                // edited.
                case 1:
                    switch (offset)
                    {
                        // Offsets 0 to 2 of bank 1 match the header used by banks 202 to 207 and
                        // by the generic layout in the default branch.
                        case 0:
                            str = "Address of last accessible memory location";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // The indicator byte is Writeable, so its row stays editable and its
                        // caption has no suffix.
                        case 1:
                            str = "Indicator byte";
                            accessRights = ControlGear.AccessRights.Writeable;
                            break;
                        // The lock byte is Writeable in every layout that has one. Only the fields
                        // marked Lockable carry the lockable suffix.
                        case 2:
                            str = "Memory bank lock byte";
                            accessRights = ControlGear.AccessRights.Writeable;
                            break;
                        // Offsets 3 to 8 mirror the GTIN layout of bank 0, with the MSB first, but
                        // these bytes are Lockable instead of read-only.
                        case 3:
                            str = "OEM GTIN byte 0 (MSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 4:
                            str = "OEM GTIN byte 1";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 5:
                            str = "OEM GTIN byte 2";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 6:
                            str = "OEM GTIN byte 3";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 7:
                            str = "OEM GTIN byte 4";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 8:
                            str = "OEM GTIN byte 5 (LSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        // Offsets 9 to 16 are an eight-byte identification number with the MSB at
                        // offset 9 and the LSB at offset 16.
                        case 9:
                            str = "OEM Identification number byte 0 (MSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 10:
                            str = "OEM Identification number byte 1";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 11:
                            str = "OEM Identification number byte 2";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 12:
                            str = "OEM Identification number byte 3";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 13:
                            str = "OEM Identification number byte 4";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 14:
                            str = "OEM Identification number byte 5";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 15:
                            str = "OEM Identification number byte 6";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 16:
                            str = "OEM Identification number byte 7 (LSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        // Offsets 17 and 18 form a two-byte content format ID, high byte first.
                        case 17:
                            str = "Content Format ID (MSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 18:
                            str = "Content Format ID (LSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        // Year and week of manufacture each take one byte, at offsets 19 and 20.
                        case 19:
                            str = "Luminaire year of manufacture";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 20:
                            str = "Luminaire week of manufacture";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        // Offsets 21 to 28 are four two-byte quantities, each with its MSB at the
                        // lower offset. For example, by that order, 0x01 at offset 21 and 0x2C at
                        // 22 read as 0x012C, which is 300.
                        case 21:
                            str = "Nominal Input Power [W] (MSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 22:
                            str = "Nominal Input Power [W] (LSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 23:
                            str = "Power at minimum dim level [W] (MSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 24:
                            str = "Power at minimum dim level [W] (LSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 25:
                            str = "Nominal Minimum AC mains voltage [V] (MSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 26:
                            str = "Nominal Minimum AC mains voltage [V] (LSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 27:
                            str = "Nominal Maximum AC mains voltage [V] (MSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 28:
                            str = "Nominal Maximum AC mains voltage [V] (LSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        // Light output uses three bytes, offsets 29 to 31. The middle byte has no
                        // MSB or LSB tag.
                        case 29:
                            str = "Nominal light output [Lm] (MSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 30:
                            str = "Nominal light output [Lm]";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 31:
                            str = "Nominal light output [Lm] (LSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        // CRI takes one byte. The CCT after it takes two bytes, high byte first,
                        // at offsets 33 and 34.
                        case 32:
                            str = "CRI";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 33:
                            str = "CCT [K] (MSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 34:
                            str = "CCT [K] (LSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        // Light distribution type is a single Lockable byte at offset 35.
                        case 35:
                            str = "Light Distribution Type";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        // Only the first character of the colour text has its own case. The other
                        // characters fall to the range check in the default branch.
                        case 36:
                            str = "Luminaire color (first char)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        // Bank 1's variable-length texts and trailing blocks are sorted here by
                        // range.
                        default:
                            // Offsets 37 to 59 continue the colour text. Counting offset 36, the
                            // colour field spans 24 bytes, from 36 to 59 inclusive.
                            if (offset >= 37 && offset <= 59)
                            {
                                str = "Luminaire color";
                                accessRights = ControlGear.AccessRights.Lockable;
                            }
                            else if (offset == 60)
                            {
                                str = "Luminaire identification (first char)";
                                accessRights = ControlGear.AccessRights.Lockable;
                            }
                            else if (offset >= 61 && offset <= 119)
                            {
                                str = "Luminaire identification";
                                accessRights = ControlGear.AccessRights.Lockable;
                            }
                            else if (offset >= 120 && offset <= 254)
                            {
                                str = "Additional control device information";
                                accessRights = ControlGear.AccessRights.Writeable;
                            }
                            else
                            {
                                str = "Reserved – not implemented";
                                accessRights = ControlGear.AccessRights.Writeable;
                            }
                            break;
                    }
                    break;
                // Banks 202, 203 and 204 share one shape. After the header and a read-only version
                // byte at offset 3, each has a scale factor at 4, a six-byte value at 5 to 10,
                // another scale factor at 11, and a four-byte value at 12 to 15. All of these are
                // read-only.
                case 202:
                    switch (offset)
                    {
                        case 0:
                            str = "Address of last accessible memory location";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 1:
                            str = "Indicator byte";
                            accessRights = ControlGear.AccessRights.Writeable;
                            break;
                        case 2:
                            str = "Memory bank lock byte";
                            accessRights = ControlGear.AccessRights.Writeable;
                            break;
                        // Offset 3 holds the memory bank version in each of banks 202 to 207. It
                        // is read-only in all of them.
                        case 3:
                            str = "Version of the memory bank";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // The scale factor byte comes right before the multi-byte value it applies
                        // to.
                        case 4:
                            str = "Scale factor for active energy";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // Offsets 5 to 10 give six bytes of active energy, MSB first. The four
                        // middle bytes share one caption without a tag.
                        case 5:
                            str = "Active energy (MSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 6:
                            str = "Active energy";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 7:
                            str = "Active energy";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 8:
                            str = "Active energy";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 9:
                            str = "Active energy";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 10:
                            str = "Active energy (LSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // Active power, offsets 12 to 15, has its own scale factor at offset 11
                        // and is four bytes wide.
                        case 11:
                            str = "Scale factor for active power";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 12:
                            str = "Active power (MSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 13:
                            str = "Active power";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 14:
                            str = "Active power";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 15:
                            str = "Active power (LSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // Past the fixed fields, banks 202 to 207 each use a Writeable "Additional
                        // information" range up to offset 254.
                        default:
                            // For this bank, that range starts at 16, just after the last active
                            // power byte at 15.
                            if (offset >= 16 && offset <= 254)
                            {
                                str = "Additional information";
                                accessRights = ControlGear.AccessRights.Writeable;
                            }
                            else
                            {
                                str = "Reserved – not implemented";
                                accessRights = ControlGear.AccessRights.Writeable;
                            }
                            break;
                    }
                    break;
                // Bank 203 follows the bank 202 layout byte for byte, but with apparent energy and
                // apparent power.
                case 203:
                    switch (offset)
                    {
                        case 0:
                            str = "Address of last accessible memory location";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 1:
                            str = "Indicator byte";
                            accessRights = ControlGear.AccessRights.Writeable;
                            break;
                        case 2:
                            str = "Memory bank lock byte";
                            accessRights = ControlGear.AccessRights.Writeable;
                            break;
                        case 3:
                            str = "Version of the memory bank";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // Offset 4 is the apparent energy scale factor, read-only, and it applies
                        // to the six bytes at offsets 5 to 10.
                        case 4:
                            str = "Scale factor for apparent energy";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 5:
                            str = "Apparent energy (MSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 6:
                            str = "Apparent energy";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 7:
                            str = "Apparent energy";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 8:
                            str = "Apparent energy";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 9:
                            str = "Apparent energy";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 10:
                            str = "Apparent energy (LSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 11:
                            str = "Scale factor for apparent power";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 12:
                            str = "Apparent power (MSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 13:
                            str = "Apparent power";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 14:
                            str = "Apparent power";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 15:
                            str = "Apparent power (LSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        default:
                            // For bank 203, additional information also starts at offset 16.
                            if (offset >= 16 && offset <= 254)
                            {
                                str = "Additional information";
                                accessRights = ControlGear.AccessRights.Writeable;
                            }
                            else
                            {
                                str = "Reserved – not implemented";
                                accessRights = ControlGear.AccessRights.Writeable;
                            }
                            break;
                    }
                    break;
                // Bank 204 repeats the same layout once more, for active energy and active power
                // on the load side.
                case 204:
                    switch (offset)
                    {
                        case 0:
                            str = "Address of last accessible memory location";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 1:
                            str = "Indicator byte";
                            accessRights = ControlGear.AccessRights.Writeable;
                            break;
                        case 2:
                            str = "Memory bank lock byte";
                            accessRights = ControlGear.AccessRights.Writeable;
                            break;
                        case 3:
                            str = "Version of the memory bank";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // Offset 11 is the separate scale factor for load-side power, which covers
                        // offsets 12 to 15.
                        case 4:
                            str = "Scale factor for loadside energy";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 5:
                            str = "Active energy loadside (MSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 6:
                            str = "Active energy loadside";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 7:
                            str = "Active energy loadside";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 8:
                            str = "Active energy loadside";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 9:
                            str = "Active energy loadside";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 10:
                            str = "Active energy loadside (LSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 11:
                            str = "Scale factor for loadside power";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 12:
                            str = "Active power loadside (MSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 13:
                            str = "Active power loadside";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 14:
                            str = "Active power loadside";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 15:
                            str = "Active power loadside (LSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        default:
                            // For bank 204, additional information starts at 16, as in banks 202
                            // and 203.
                            if (offset >= 16 && offset <= 254)
                            {
                                str = "Additional information";
                                accessRights = ControlGear.AccessRights.Writeable;
                            }
                            else
                            {
                                str = "Reserved – not implemented";
                                accessRights = ControlGear.AccessRights.Writeable;
                            }
                            break;
                    }
                    break;
                // Bank 205 holds read-only operating data for the control gear. Offsets 4 to 7 are
                // a four-byte operating time, 8 to 10 a three-byte start counter, and 11 and 12 a
                // two-byte supply voltage.
                case 205:
                    switch (offset)
                    {
                        case 0:
                            str = "Address of last accessible memory location";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 1:
                            str = "Indicator byte";
                            accessRights = ControlGear.AccessRights.Writeable;
                            break;
                        case 2:
                            str = "Memory bank lock byte";
                            accessRights = ControlGear.AccessRights.Writeable;
                            break;
                        case 3:
                            str = "Version of the memory bank";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // Operating time takes four bytes, MSB at offset 4 and LSB at offset 7.
                        case 4:
                            str = "Control gear operating time (MSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 5:
                            str = "Control gear operating time";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 6:
                            str = "Control gear operating time";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 7:
                            str = "Control gear operating time (LSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // The start counter is three bytes wide, offsets 8 to 10.
                        case 8:
                            str = "Control gear start counter (MSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 9:
                            str = "Control gear start counter";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 10:
                            str = "Control gear start counter (LSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // The external supply voltage is two bytes, high byte at 11. Frequency and
                        // power factor follow as single bytes at 13 and 14.
                        case 11:
                            str = "Control gear external supply voltage (MSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 12:
                            str = "Control gear external supply voltage (LSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 13:
                            str = "Control gear external supply voltage frequency";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 14:
                            str = "Control gear power factor";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // Offsets 15 to 26 come in pairs, each a condition byte followed by its
                        // counter. For example, thermal derating is at 23 and its counter at 24.
                        case 15:
                            str = "Control gear overall failure condition";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 16:
                            str = "Control gear overall failure condition counter";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 17:
                            str = "Control gear external supply undervoltage";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 18:
                            str = "Control gear external supply undervoltage counter";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 19:
                            str = "Control gear external supply overvoltage";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 20:
                            str = "Control gear external supply overvoltage counter";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 21:
                            str = "Control gear output power limitation";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 22:
                            str = "Control gear output power limitation counter";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // Thermal derating and thermal shutdown each have a condition byte and a
                        // counter, like the pairs before them.
                        case 23:
                            str = "Control gear thermal derating";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 24:
                            str = "Control gear thermal derating counter";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 25:
                            str = "Control gear thermal shutdown";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 26:
                            str = "Control gear thermal shutdown counter";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // Temperature at 27 and output current percent at 28 are the last fixed
                        // read-only fields of bank 205.
                        case 27:
                            str = "Control gear temperature";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 28:
                            str = "Control gear output current percent";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        default:
                            // For bank 205, additional information starts at 29, right after the
                            // output current byte.
                            if (offset >= 29 && offset <= 254)
                            {
                                str = "Additional information";
                                accessRights = ControlGear.AccessRights.Writeable;
                            }
                            else
                            {
                                str = "Reserved – not implemented";
                                accessRights = ControlGear.AccessRights.Writeable;
                            }
                            break;
                    }
                    break;
                // Bank 206 holds light source data. It mixes Lockable resettable counters with
                // read-only totals, and each resettable counter sits just before the matching
                // total that has the same width.
                case 206:
                    switch (offset)
                    {
                        case 0:
                            str = "Address of last accessible memory location";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 1:
                            str = "Indicator byte";
                            accessRights = ControlGear.AccessRights.Writeable;
                            break;
                        case 2:
                            str = "Memory bank lock byte";
                            accessRights = ControlGear.AccessRights.Writeable;
                            break;
                        case 3:
                            str = "Version of the memory bank";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // The resettable start counter at offsets 4 to 6 is three bytes, MSB
                        // first, and Lockable.
                        case 4:
                            str = "Light source start counter resettable (MSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 5:
                            str = "Light source start counter resettable";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 6:
                            str = "Light source start counter resettable (LSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        // The read-only start counter total at 7 to 9 matches the three-byte width
                        // of the resettable counter before it.
                        case 7:
                            str = "Light source start counter (MSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 8:
                            str = "Light source start counter";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 9:
                            str = "Light source start counter (LSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // The resettable on time at offsets 10 to 13 is four bytes and Lockable.
                        // The read-only total follows at 14 to 17.
                        case 10:
                            str = "Light source on time resettable (MSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 11:
                            str = "Light source on time resettable";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 12:
                            str = "Light source on time resettable";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 13:
                            str = "Light source on time resettable (LSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 14:
                            str = "Light source on time (MSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 15:
                            str = "Light source on time";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 16:
                            str = "Light source on time";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 17:
                            str = "Light source on time (LSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // Voltage at 18 and 19 and current at 20 and 21 are two bytes each, high
                        // byte first, and read-only.
                        case 18:
                            str = "Light source voltage (MSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 19:
                            str = "Light source voltage (LSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 20:
                            str = "Light source current (MSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 21:
                            str = "Light source current (LSB)";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // Offsets 22 to 31 are condition and counter pairs, as in bank 205. Short
                        // circuit, for example, is at 24 with its counter at 25.
                        case 22:
                            str = "Light source overall failure condition";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 23:
                            str = "Light source overall failure condition counter";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 24:
                            str = "Light source short circuit";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 25:
                            str = "Light source short circuit counter";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 26:
                            str = "Light source open circuit";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 27:
                            str = "Light source open circuit counter";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 28:
                            str = "Light source thermal derating";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 29:
                            str = "Light source thermal derating counter";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 30:
                            str = "Light source thermal shutdown";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 31:
                            str = "Light source thermal shutdown counter";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // Temperature at offset 32 is the last fixed field of bank 206.
                        case 32:
                            str = "Light source temperature";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        default:
                            // For bank 206, additional information starts at 33.
                            if (offset >= 33 && offset <= 254)
                            {
                                str = "Additional information";
                                accessRights = ControlGear.AccessRights.Writeable;
                            }
                            else
                            {
                                str = "Reserved – not implemented";
                                accessRights = ControlGear.AccessRights.Writeable;
                            }
                            break;
                    }
                    break;
                // Bank 207 adds four Lockable bytes after the shared header and version byte. They
                // are a useful-life value, a reference temperature and a two-byte start rating.
                case 207:
                    switch (offset)
                    {
                        case 0:
                            str = "Address of last accessible memory location";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 1:
                            str = "Indicator byte";
                            accessRights = ControlGear.AccessRights.Writeable;
                            break;
                        case 2:
                            str = "Memory bank lock byte";
                            accessRights = ControlGear.AccessRights.Writeable;
                            break;
                        case 3:
                            str = "Version of the memory bank";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        // Offsets 4 and 5 are single Lockable bytes.
                        case 4:
                            str = "Rated median useful life of luminaire";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 5:
                            str = "Internal control gear reference temperature";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        // The rated light source starts value is two bytes, MSB at offset 6 and
                        // LSB at offset 7.
                        case 6:
                            str = "Rated median useful light source starts (MSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        case 7:
                            str = "Rated median useful light source starts (LSB)";
                            accessRights = ControlGear.AccessRights.Lockable;
                            break;
                        default:
                            // For bank 207, additional information starts at 8.
                            if (offset >= 8 && offset <= 254)
                            {
                                str = "Additional information";
                                accessRights = ControlGear.AccessRights.Writeable;
                            }
                            else
                            {
                                str = "Reserved – not implemented";
                                accessRights = ControlGear.AccessRights.Writeable;
                            }
                            break;
                    }
                    break;
                // Any bank number not listed above, including 2 to 201, 208 and above, and
                // negative values, gets this generic layout. Only the three header bytes are
                // defined.
                default:
                    switch (offset)
                    {
                        // The generic layout has no version byte at offset 3, unlike banks 202 to
                        // 207.
                        case 0:
                            str = "Address of last accessible memory location";
                            accessRights = ControlGear.AccessRights.ReadOnly;
                            break;
                        case 1:
                            str = "Indicator byte";
                            accessRights = ControlGear.AccessRights.Writeable;
                            break;
                        // This is the last case before default, so the range check below can only
                        // see offsets other than 0, 1 and 2.
                        case 2:
                            str = "Memory bank lock byte";
                            accessRights = ControlGear.AccessRights.Writeable;
                            break;
                        default:
                            // Because offsets 0 to 2 are matched by the cases above, this branch
                            // covers 3 to 254. For example, offset 3 of bank 50 yields "Additional
                            // information" with Writeable rights.
                            if (offset >= 2 && offset <= 254)
                            {
                                str = "Additional information";
                                accessRights = ControlGear.AccessRights.Writeable;
                            }
                            else
                            {
                                // Offset 255 and out-of-range offsets fall to a writeable reserved
                                // row here too.
                                str = "Reserved – not implemented";
                                accessRights = ControlGear.AccessRights.Writeable;
                            }
                            break;
                    }
                    break;
            }
            // The chosen rights are copied before the suffix step. Writeable gets no suffix,
            // Lockable gets " (lockable)" and ReadOnly gets " (read only)".
            ControlGear.AccessRights accessRights2 = accessRights;
            // For example, bank 1 offset 3 gives "OEM GTIN byte 0 (MSB) (lockable)", and bank 0
            // offset 9 gives "Firmware version (major) (read only)".
            if (accessRights2 != ControlGear.AccessRights.ReadOnly)
            {
                // Any value other than ReadOnly and Lockable, such as Writeable, passes through
                // here with no suffix.
                if (accessRights2 == ControlGear.AccessRights.Lockable)
                {
                    str += " (lockable)";
                }
            }
            else
            {
                // The read-only suffix goes on the caption here. AddMemoryBankEntryToGridView
                // makes the row itself uneditable separately.
                str += " (read only)";
            }
            // The returned caption already carries any suffix. The caller gets the bare rights
            // only through the out parameter.
            return str;
        }

        /// <summary>
        /// Appends one row for the next byte of a bank and returns the new row's index. The index
        /// serves as both the displayed offset and the lookup key. So captions match the bytes only
        /// when the grid starts empty and this method is called in offset order, once per byte. The
        /// value may be null, or a boxed byte that came back from a read.
        /// </summary>
        private int AddMemoryBankEntryToGridView(int memoryBank, object value)
        {
            // Rows.Add() appends an empty row and returns its index. The index is used as the
            // memory offset for everything below.
            int num = this.dataGridViewMemoryBank.Rows.Add();
            // The offset is shown in decimal and in two-digit hex. Row 10, for example, shows "10
            // (0x0A)".
            this.dataGridViewMemoryBank.Rows[num].Cells[0].Value = string.Format("{0} (0x{1:X2})", num, num);
            ControlGear.AccessRights accessRights;
            // The lookup runs with the row index as the offset. Its rights decide both whether the
            // row can be edited and what goes in its Tag.
            this.dataGridViewMemoryBank.Rows[num].Cells[1].Value = this.GetMemoryBankOffsetCaption(memoryBank, num, out accessRights);
            // Only ReadOnly rows are locked against editing. Lockable and Writeable rows stay
            // editable, and that includes reserved offsets, which are marked Writeable.
            this.dataGridViewMemoryBank.Rows[num].ReadOnly = (accessRights == ControlGear.AccessRights.ReadOnly);
            // The row's Tag keeps the AccessRights value, so other code can tell lockable rows
            // from writeable ones without parsing the caption.
            this.dataGridViewMemoryBank.Rows[num].Tag = accessRights;
            // The cast below is inside the try. If the object is not a boxed byte, the row shows
            // "error" instead of throwing out of the method.
            try
            {
                // A null value stands for a byte that has no reading. It gets the same "error"
                // display as a failed cast.
                if (value != null)
                {
                    // Unboxing to byte requires the object to be exactly a boxed byte. A boxed int
                    // with the value 5, for example, throws InvalidCastException and reaches the
                    // catch block.
                    byte b = (byte)value;
                    this.dataGridViewMemoryBank.Rows[num].Cells[2].Value = b;
                    // Column 2 holds the numeric byte and column 3 the same byte in hex. For
                    // example, 200 appears as 200 and "0xC8".
                    this.dataGridViewMemoryBank.Rows[num].Cells[3].Value = string.Format("0x{0:X2}", b);
                }
                else
                {
                    // Column 2 gets the text "error" and the hex column is cleared. The row still
                    // counts as an offset, so later rows keep their positions.
                    this.dataGridViewMemoryBank.Rows[num].Cells[2].Value = "error";
                    this.dataGridViewMemoryBank.Rows[num].Cells[3].Value = string.Empty;
                }
            }
            catch
            {
                // This matches the null branch, so a byte of the wrong type looks the same in the
                // grid as a missing byte.
                this.dataGridViewMemoryBank.Rows[num].Cells[2].Value = "error";
                this.dataGridViewMemoryBank.Rows[num].Cells[3].Value = string.Empty;
            }
            // The index is returned even when the value cell shows "error", because the row and
            // its caption were already added.
            return num;
        }

        /// <summary>
        /// Makes a mouse press on a grid cell select that cell, whatever button is pressed. The
        /// current cell then follows the pointer, for example before a context menu opens.
        /// </summary>
        private void DataGridViewMemoryBank_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The handler uses the sender instead of the field, so it works for any DataGridView
            // it is attached to and ignores other senders.
            if (!(sender is DataGridView))
            {
                return;
            }
            // Header cells report a row or column index of -1. Skipping them stops the Rows[...]
            // and Cells[...] lookups below from getting a negative index.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            (sender as DataGridView).CurrentCell = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
        }

        /// <summary>
        /// Lets only column 2, the numeric value column, enter edit mode. Before editing starts, it
        /// copies the cell's current value into the cell's Tag so the pre-edit value can still be
        /// read after the user changes it.
        /// </summary>
        private void DataGridViewMemoryBank_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // If the sender is not a DataGridView, the method returns without setting e.Cancel, so
            // the edit goes ahead.
            if (!(sender is DataGridView))
            {
                return;
            }
            // Edits to the offset, caption and hex columns (0, 1 and 3) are cancelled. The hex
            // column is display-only and is filled only when a row is added.
            if (e.ColumnIndex != 2)
            {
                // Cancelling here runs before the Tag assignment below, so only value-column edits
                // store a pre-edit value. Rows whose ReadOnly flag was set when they were added do
                // not reach edit mode.
                e.Cancel = true;
                return;
            }
            (sender as DataGridView).CurrentCell.Tag = (sender as DataGridView).CurrentCell.Value;
        }
    }
}
