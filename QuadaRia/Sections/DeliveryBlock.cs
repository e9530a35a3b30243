/*
 * Reads the delivery section at the header's ADB address: a delivery count, a language count, one
 * short symbol per language and then one four-byte address per delivery. Only the first value is
 * read at an explicit position; the next reads continue from where the stream stands, and the
 * address table is read after seeking to ADB + 34. Read results are not stored in nReadErrors
 * here, so Read only ever returns 0, or 0xA0 on an exception.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;

namespace QuadaRia.Sections
{
    public class DeliveryBlock : BaseBlock
    {
        // ============================================================================== //
        #region ================================================== OPERATIONS
        public override void Reset()
        {
            base.Reset();

            nDelivery = 0;
            nLang = 0;

            SymbI = new List<string>();
            ADBj = new List<Int32>();
        }
        #endregion
        // ============================================================================== //
        #region ================================================== PUBLIC MEMBERS
        //
        public Int16 nDelivery;
        public Int16 nLang;
        public List<string> SymbI;
        public List<Int32> ADBj;
        #endregion
        // ============================================================================== //
        #region ================================================== CONSTRUCTORS & OPERATORS
        public DeliveryBlock()
        {
            Reset();
        }
        #endregion
        // ============================================================================== //
        #region ================================================== OPERATIONS
        public override Int64 Read(FileStream f, Int64 ADB = 0)
        {
            try
            {
                Reset();

                // Get nDelivery //
                byte[] dataBuff = EmptyBuffer(BitConverter.GetBytes(nDelivery));
                // DBImporterSection also passes this count on as the number of two-byte delivery
                // entries in each profile record.
                FReadBuffAtPos(f, dataBuff, dataBuff.Length, ADB - 1);
                nDelivery = BitConverter.ToInt16(dataBuff, 0);

                // Get nLang //
                dataBuff = EmptyBuffer(BitConverter.GetBytes(nLang));
                FReadBuff(f, dataBuff, dataBuff.Length, 0);
                nLang = BitConverter.ToInt16(dataBuff, 0);

                // Get nLang symbols //
                char[] symb = new char[3];
                for (int kLang = 1; kLang <= nLang; ++kLang)
                {
                    dataBuff = EmptyBuffer(Encoding.GetEncoding("UTF-8").GetBytes(symb));
                    FReadBuff(f, dataBuff, 2, 0);
                    SymbI.Add(ClearStr(Encoding.UTF8.GetString(dataBuff)));
                }

                // Get ADBj //
                Int32 currADB = 0;
                FileSetPositionAt(f, ADB + 34);
                // The table length follows nDelivery, not nLang, and each value is read right
                // after the previous one.
                for (int kDelivery = 1; kDelivery <= nDelivery; ++kDelivery)
                {
                    dataBuff = EmptyBuffer(BitConverter.GetBytes(currADB));
                    FReadBuff(f, dataBuff, dataBuff.Length, 0);
                    currADB = BitConverter.ToInt32(dataBuff, 0);
                    ADBj.Add(currADB);
                }

                return 0;
            }
            catch
            {
                return 0xA0;
            }
        }
        #endregion
    }
}
