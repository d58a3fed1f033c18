/*
 * Disposable destination: root lookup, file existence check, upload with an overwrite mode, folder
 * listing, and Close reporting success.
 */
using System;
using System.Collections.Generic;

namespace AllaRa.Destination
{
  internal interface IDestination : IDisposable
  {
    string GetRoot();

    bool FileExists(string destinationFileName);

    void UploadFile(string sourceFileName, string destinationFileName, int overwriteMode, bool download);

    List<Folder> GetFolders(Folder folder);

    void Close(bool succeeded);
  }
}
