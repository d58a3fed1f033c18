/*
 * Pairs a directory name with its full path: an empty parent gives the name alone, "/" gives
 * "/name" and any other parent gives "parent/name".
 */
namespace AllaRa.Destination
{
	internal class Folder
	{
		internal string Name;
		internal string Path;

		internal Folder(string name, string parentPath) // Root Folders: {"/", string.Empty} or {"/temp/"}
		{
			Name = name;
			Path = string.IsNullOrEmpty(parentPath)
			       	? Name 
					: "/" == parentPath 
						? "/" + Name
						: parentPath + "/" + Name;
		}
	}
}
