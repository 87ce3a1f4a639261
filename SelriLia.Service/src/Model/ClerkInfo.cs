/*
 * Clerk entry whose fields default to empty strings and zero order; MtgInfoData and
 * ReserveListInfo hold lists of it.
 */
using Newtonsoft.Json;
using System;

namespace SelriLia.Service.Model
{
    public class ClerkInfo
    {
        public String juryReserveId = "";
        public String juryName = "";
        public String juryId = "";
        public String juryTitle = "";
        public String juryMark = "";
        public int juryOrder = 0;
    }
}
