namespace AllaRa.Destination
{
  /// <summary>
  /// The secure mode passed to DestRebexFtps: plain FTP, FTPS with explicit TLS, FTPS with
  /// implicit TLS.
  /// </summary>
  internal static class ExtendedLogins
  {
    internal const int ImplicitOrNone = 0;
    internal const int Explicit = 1;
    internal const int Implicit = 2;
  }
}
