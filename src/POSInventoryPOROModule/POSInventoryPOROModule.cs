/*
 * Reads one shop's vendor groups through CDBUtil.List and copies each row into a
 * ListVendorGroup_Data. The constructor keeps the helper, connection and shop id, which every
 * query then reuses; the class itself never opens or closes that connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using POSMySQL.POSControl;

namespace POSInventoryPOROModule
{
    public class ListVendorGroup_Data
    {
        public int VendorGroupID;
        public int VendorShopID;
        public string VendorGroupName;
    }

    public class POSInventoryPOROModule
    {
        CDBUtil dbUtil;
        MySqlConnection conn;
        int shopId;

        public POSInventoryPOROModule(CDBUtil dbUtil, MySqlConnection conn, int staffId, int shopId, int langId)
        {
            this.dbUtil = dbUtil;
            this.conn = conn;
            this.shopId = shopId;
        }

        /// <summary>
        /// Appends to the caller's list instead of replacing it, in VendorGroupID order, so a
        /// reused list keeps its old entries; any exception returns false with its message in
        /// resultText, and rows added before it stay.
        /// </summary>
        public bool Vendor_ListVendorGroup(ref List<ListVendorGroup_Data> vendorList, ref string resultText)
        {
            try
            {
                DataTable dtResult = dbUtil.List("SELECT * FROM VendorGroup WHERE VendorShopID=" + shopId + " ORDER BY VendorGroupID", conn);
                foreach (DataRow row in dtResult.Rows)
                {
                    ListVendorGroup_Data data = new ListVendorGroup_Data();
                    data.VendorGroupID = Convert.ToInt32(row["VendorGroupID"]);
                    data.VendorShopID = Convert.ToInt32(row["VendorShopID"]);
                    data.VendorGroupName = row["VendorGroupName"].ToString();
                    vendorList.Add(data);
                }
                return true;
            }
            catch (Exception ex)
            {
                resultText = ex.Message;
                return false;
            }
        }
    }
}
