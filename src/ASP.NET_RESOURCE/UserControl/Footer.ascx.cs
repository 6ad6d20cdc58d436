// The Vendors page only declares its footer.
public class UserControl_Footer : System.Web.UI.UserControl
{
}
