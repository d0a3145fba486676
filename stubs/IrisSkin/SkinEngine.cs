// Stand-in for the IrisSkin skin library's SkinEngine, which no registry serves and which runs on
// Windows alone. It holds the members that frmMain's designer sets and applies no skin; it checks
// no serial number and unlocks nothing.
namespace Sunisoft.IrisSkin
{
  public class SkinEngine
  {
    public SkinEngine(global::System.Windows.Forms.Form form)
    {
    }
    public string SerialNumber { get; set; }
    public string SkinFile { get; set; }
    public global::System.IO.Stream SkinStreamMain { get; set; }
  }
}
