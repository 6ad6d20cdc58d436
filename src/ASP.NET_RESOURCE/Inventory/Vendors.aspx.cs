/*
 * Serves a vendor maintenance page: it fills the vendor-group and province dropdowns and hands
 * staff and shop identifiers to client script. OnInit runs first, reading LangID and translating
 * the numbered labels from a language XML file. Page_Load then requires a StaffID parameter,
 * writes a page_var script object, opens the shared MySQL connection and, on the first request
 * only, binds both dropdown sources. Page_Unload closes that shared connection once the request is
 * done.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlTypes;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using POSMySQL.POSControl;
using MySql.Data.MySqlClient;
using InventoryStockCount;
using POSInventoryPOROModule;
using pRoMiSeLanguage;

public class Inventory_Vendors : System.Web.UI.Page
{
    protected HtmlGenericControl page_var;
    protected Label lbl_1_1;
    protected Label lbl_2_1;
    protected Label lbl_2_2;
    protected Label lbl_1_2;
    protected DropDownList ddlVendorGroup;
    protected Label lbl_1_22;
    protected Label lbl_1_23;
    protected Label lblBtnEditVendor;
    protected Label lblBtnDelVendor;
    protected UserControl_Footer Footer1;
    protected Label lbl_1_3;
    protected Label lbl_1_4;
    protected DropDownList ddlAddEditVenderGroup;
    protected Label lbl_1_6;
    protected Label lbl_1_7;
    protected Label lbl_1_5;
    protected Label lbl_1_8;
    protected Label lbl_1_9;
    protected Label lbl_1_10;
    protected Label lbl_1_11;
    protected Label lbl_1_12;
    protected DropDownList ddlProvince;
    protected Label lbl_1_13;
    protected Label lbl_1_14;
    protected Label lbl_1_15;
    protected Label lbl_1_16;
    protected Label lbl_1_17;
    protected Label lbl_vendor_vattype;
    protected Label lbl_1_18;
    protected Label lbl_2_3;
    protected Label lbl_2_4;
    protected Label lbl_1_19;
    protected Label lbl_1_25;
    protected Label lbl_1_26;
    protected Label lbl_1_27;
    protected Label lbl_2_9;
    protected Label lbl_2_10;
    protected Label lbl_2_11;
    protected Label lbl_2_12;
    protected Label lblSlFilterVendorGroup;
    protected Label lbl_2_5;
    protected Label lbl_2_6;
    protected Label lbl_2_7;
    protected Label lblBtnEditVendorGroup;
    protected Label lbl_2_8;
    protected Label lbl_1_20;
    protected Label lbl_1_21;
    protected Label lbl_1_24;
    protected Label lbl_2_13;
    protected Label lbl_2_14;
    protected Label lbl_2_15;
    protected Label lbl_2_16;
    protected Label lbl_3_1;
    protected Label lbl_3_2;
    protected Label lbl_3_3;
    protected Label lbl_3_4;
    protected Label lbl_3_5;
    protected Label lbl_3_6;
    protected Label lbl_3_7;
    protected Label lbl_3_8;
    protected Label lbl_3_9;
    protected Label lbl_4_1;
    protected Label lbl_4_2;
    protected Label lbl_4_3;
    protected Label lbl_4_4;
    protected Label lbl_4_5;
    protected Label lbl_4_6;
    protected Label lbl_4_7;
    protected Label lbl_4_8;
    protected Label lbl_4_9;
    protected Label lbl_4_10;
    protected Label lbl_4_11;
    protected Label lbl_4_12;
    protected Label lbl_4_13;
    protected Label lbl_4_14;
    protected HtmlForm form1;

    /// <summary>
    /// Shared connection opened in Page_Load, used by BindVenderGroup through the inventory module,
    /// and closed in Page_Unload.
    /// </summary>
    CDBUtil dbUtil = new CDBUtil();
    MySqlConnection conn = new MySqlConnection();

    Vendors vendor = new Vendors();

    POSInventoryPOROModule.POSInventoryPOROModule posInv;

    /// <summary>
    /// Stays "0" only until Page_Load reads the DBShopID setting; the parsed integer is kept in
    /// defaultInv.
    /// </summary>
    string dbShopId = "0";
    int staffId, defaultInv, staffRole;
    /// <summary>
    /// Defaults to 1 until OnInit or Page_Load reads LangID from the request.
    /// </summary>
    int langId = 1; string resultText = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Requests without StaffID are sent to the login page, so nothing below runs for them.
        if (Request.Params["StaffID"] != null)
        {

            try
            {
                // If the setting is absent or not an integer, the exception is caught and
                // defaultInv keeps its default of 0.
                dbShopId = ConfigurationSettings.AppSettings["DBShopID"];
                defaultInv = Int32.Parse(dbShopId);
            }
            catch (Exception ex)
            {
            }

            // Convert.ToInt32 returns 0 for an absent parameter, so a missing LangID or
            // StaffRoleID becomes 0 here.
            staffId = Convert.ToInt32(Request.Params["StaffID"]);
            langId = Convert.ToInt32(Request.Params["LangID"]);
            staffRole = Convert.ToInt32(Request.Params["StaffRoleID"]);

            string output = "<script type=\"text/javascript\">";
            // With staffId 5, staffRole 2, langId 1 and defaultInv 3, this emits var page_var =
            // {"staffId":5,"staffRole":2,"langId":1, "dbShopId": 3}; for client-side code.
            output += "var page_var = {\"staffId\":" + staffId + ",\"staffRole\":" + staffRole + ",\"langId\":" + langId + ", \"dbShopId\": " + defaultInv + "}; ";
            output += "</script>";

            page_var.InnerHtml = output;

            try
            {
                conn = dbUtil.EstablishConnection();
            }
            catch (Exception ex)
            {
            }


            // Binding only on the first load keeps dropdown choices across postbacks instead of
            // adding the items again.
            if (!IsPostBack)
            {
                BindVenderGroup();
                BindProvince();
            }
        }
        else
        {
            Response.Redirect("../Login.aspx");
        }
    }
    protected void Page_Unload(object sender, EventArgs e)
    {
        conn.Close();
    }

    protected void BindVenderGroup()
    {
        // Builds the module on the shared connection with the staff, shop and language values that
        // Page_Load has already set.
        posInv = new POSInventoryPOROModule.POSInventoryPOROModule(dbUtil, conn, staffId, defaultInv, langId);

        String resultText = "";

        System.Collections.Generic.List<POSInventoryPOROModule.ListVendorGroup_Data> vendorList = new System.Collections.Generic.List<POSInventoryPOROModule.ListVendorGroup_Data>();

        posInv.Vendor_ListVendorGroup(ref vendorList, ref resultText);

        if (vendorList.Count > 0)
        {
            for (int i = 0; i < vendorList.Count; i++)
            {
                ListItem itm = new System.Web.UI.WebControls.ListItem();
                itm.Text = vendorList[i].VendorGroupName;
                // The value joins group and shop IDs with an underscore, so group 7 at shop 2
                // becomes "7_2".
                itm.Value = vendorList[i].VendorGroupID.ToString() + "_" + vendorList[i].VendorShopID;

                ddlVendorGroup.Items.Add(itm);
                // The same ListItem instance is added to both dropdowns, so each one lists every
                // group in the same order.
                ddlAddEditVenderGroup.Items.Add(itm);
                // The first group in the returned list becomes the initial selection in both
                // dropdowns.
                if (i == 0)
                {
                    ddlVendorGroup.SelectedValue = vendorList[i].VendorGroupID.ToString() + "_" + vendorList[i].VendorShopID.ToString();
                    ddlAddEditVenderGroup.SelectedValue = vendorList[i].VendorGroupID.ToString() + "_" + vendorList[i].VendorShopID.ToString();
                }
            }
        }
    }

    protected void BindProvince()
    {
        // Opens its own connection rather than using conn and closes it once binding is finished.
        MySqlConnection myConn = dbUtil.EstablishConnection();

        // Only provinces whose LangID matches the current language are listed, with ProvinceID as
        // the value and ProvinceName as the text.
        DataTable dtResult = dbUtil.List("SELECT * FROM Provinces WHERE LangID='" + langId + "'", myConn);

        ddlProvince.DataSource = dtResult;
        ddlProvince.DataValueField = "ProvinceID";
        ddlProvince.DataTextField = "ProvinceName";

        ddlProvince.DataBind();
        myConn.Close();
    }

    protected void Translate()
    {
        String langStyle = "Language_03.xml";
        String languagePath = Request.PhysicalApplicationPath;
        languagePath = languagePath + "\\Resources\\" + langStyle;

        // Group n of entry 20002 fills labels lbl_n_1, lbl_n_2 and so on, in the order the entries
        // are returned.
        System.Collections.Generic.List<Language_Data> lstMsg = pRoMiSeLanguage.pRoMiSeLanguage.ListLangInfo(20002, 1, -1, langId, languagePath);
        int j = 1;
        foreach (Language_Data data in lstMsg)
        {
            ((Label)this.FindControl("lbl_1_" + j)).Text = data.Lang; j++;
        }

        lstMsg = pRoMiSeLanguage.pRoMiSeLanguage.ListLangInfo(20002, 2, -1, langId, languagePath);
        j = 1;
        foreach (Language_Data data in lstMsg)
        {
            ((Label)this.FindControl("lbl_2_" + j)).Text = data.Lang; j++;
        }

        lstMsg = pRoMiSeLanguage.pRoMiSeLanguage.ListLangInfo(20002, 3, -1, langId, languagePath);
        j = 1;
        foreach (Language_Data data in lstMsg)
        {
            ((Label)this.FindControl("lbl_3_" + j)).Text = data.Lang; j++;
        }

        lstMsg = pRoMiSeLanguage.pRoMiSeLanguage.ListLangInfo(20002, 4, -1, langId, languagePath);
        j = 1;
        foreach (Language_Data data in lstMsg)
        {
            ((Label)this.FindControl("lbl_4_" + j)).Text = data.Lang; j++;
        }
    }

    protected override void OnInit(EventArgs e)
    {
        if (Request.Params["LangID"] != null)
        {
            // Read here because OnInit runs before Page_Load, and Translate needs the language
            // before the labels render.
            langId = Int32.Parse(Request.Params["LangID"]);
        }
        Translate();
    }
}
