/*
 * Builds the byte packets for the elevator link: a 7-byte heartbeat, a mode command and a
 * card-based floor permission command. Both commands start with a 4-byte packet id and carry the
 * same 32-byte floor bitmap twice, as the down map and as the up map. Callers pass the shared
 * counter by ref, and each command method adds one before encoding, so the id in the packet equals
 * the counter afterward. Multi-byte fields use BitConverter and so follow the machine's byte
 * order.
 */
using System;
using System.Linq;
using System.Text;

namespace VelriRex.EventActionProcessor.Otis
{
    static class OtisCmdFormatter
    {
        internal static byte[] FormatHeartBeatMessage(byte icdVersion)
        {
            return new byte[] { 0x01, 0x00, 0x03, icdVersion, 0x00, icdVersion, 0x00 };
        }

        /// <summary>
        /// Layout is 4 id + 2 command + 1 spare + 1 mode + 32 down + 32 up + 1 = 73 bytes when the
        /// map comes from FormatAllowedFloors. In default unchecked arithmetic the increment wraps
        /// from int.MaxValue to int.MinValue.
        /// </summary>
        internal static byte[] FormatModeMessage(ref int _pktId, byte opmode, byte[] allowedFloors)
        {
            _pktId++;
            var ____msg_id = BitConverter.GetBytes(_pktId);   //Message ID 
            byte[] ___cmd = new byte[] { 0x33, 0x00 }; //Message CMD 33
            byte[] _spare = new byte[1];//  1 spare bytes  00
            byte[] ___opr = new byte[] { opmode };                  //Mode 01, 02
            byte[] ___dwn = allowedFloors;  //Down Floors map
            byte[] ___up = allowedFloors;    //Up Floors map
            byte[] ___summoning_fl = new byte[1];//      summoning unit 01 = 1
            return ConcatByteArrays(____msg_id, ___cmd, _spare, ___opr, ___dwn, ___up, ___summoning_fl);
        }

        /// <summary>
        /// The concatenation order differs from the declaration order, since _num_of_hc follows the
        /// two maps; with 32-byte maps the packet is 107 bytes, and the card number fills 8 of
        /// them.
        /// </summary>
        internal static byte[] FormatAuthorizedFloorMessage(ref int _pktId, long cardNumber, byte isValid, byte opmode, byte[] allowedFloors)
        {
            _pktId++;
            var ____msg_id = BitConverter.GetBytes(_pktId);   //Message ID 
            byte[] ____msg_type = new byte[] { 0x34, 0x00 };    //Message CMD 34
            byte[] ____is_valid = new byte[] { isValid };                         //It is 0x01 
            byte[] ____Card_number = BitConverter.GetBytes(cardNumber); //card number
            byte[] _spare_ = new byte[8];
            byte[] _opmode_ = new byte[] { opmode };                  //Mode 01, 02
            byte[] _init_flags_ = new byte[] { 0x01 };                           //Initiate group flags
            byte[] _spare_1 = new byte[] {0x00};
            byte[] _num_of_hc = new byte[] { 0x00 };
            byte[] _spare_7 = new byte[4];
            byte[] _spare_8 = new byte[4];
            byte[] _spare_9 = new byte[4];
            byte[] _spare_10 = new byte[3];
            byte[] _dwn = allowedFloors;            //Down Floors map 
            byte[] _up = allowedFloors;              //Up Floors map 
            byte[] _summoning_fl = new byte[] { 0x00 };                           //Summoing Unit 01 = 1
            return ConcatByteArrays(____msg_id, ____msg_type, ____is_valid, ____Card_number, _spare_,
                                        _opmode_, _init_flags_, _spare_1, _dwn, _up, _num_of_hc, _summoning_fl,
                                        _spare_7, _spare_8, _spare_9, _spare_10);
        }



        /// <summary>
        /// Each floor sets bit floor % 8 of byte floor / 8 in a 256-bit map, so floor 10 sets bit 2
        /// of byte 1. Negative values wrap by adding 256, so -1 becomes 255, bit 7 of byte 31.
        /// Duplicates just set the same bit again, 999 is skipped, and any other value of 256 or
        /// more indexes past the 32 bytes and throws IndexOutOfRangeException.
        /// </summary>
        internal static byte[] FormatAllowedFloors(Int16[] floorData)
        {
            byte[] floors = new byte[32];
            byte floor8bit = 0;
            byte rBit = 1;
            for (int i = 0; i < floorData.Length; i++)
            {
                int floor = floorData[i];
                if (floor < 0)
                {
                    floor = 256 + floor;
                }
                if (floorData[i] == 999)
                {
                    continue; //Skip empty floors.
                }
                floor8bit = (byte)(floor / 8);//shiftCount  8bits divided intp quotient 0-8/1-16....n/255, remainder byte [0-7]
                rBit = (byte)(floor - (floor8bit * 8));
                floors[floor8bit] |= (byte)(1 << rBit);
            }

            return floors;
        }

        internal static byte[] ConcatByteArrays(params byte[][] arrays)
        {
            return arrays.SelectMany(x => x).ToArray();
        }
    }
}
