/*
 * Lists five report types, PDF, Excel, TXT, ESF and ELT, numbered 0 to 4.
 */
namespace LanroVel.Report
{
    public enum EReportType
    {
        PDF,
        Excel,
        TXT,
        ESF,
        ELT
    }
}
