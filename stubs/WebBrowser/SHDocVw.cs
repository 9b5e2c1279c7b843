// Stand-in for the SHDocVw COM interop enums (Internet Explorer WebBrowser commands): only the
// values the report forms pass to ExecWB.
namespace SHDocVw
{
    public enum OLECMDID
    {
        OLECMDID_PRINT = 6,
        OLECMDID_PRINTPREVIEW = 7,
    }

    public enum OLECMDEXECOPT
    {
        OLECMDEXECOPT_PROMPTUSER = 1,
        OLECMDEXECOPT_DONTPROMPTUSER = 2,
    }
}
