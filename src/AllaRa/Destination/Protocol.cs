/*
 * Protocol choices for a destination: Ftp, FtpSE, SFtp and FtpSI.
 */
namespace AllaRa.Destination
{
  internal enum Protocol
  {
    Ftp,
    FtpSE,
    SFtp,
    FtpSI,
  }
}
