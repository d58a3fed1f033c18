/*
 * Converts PDF export options between a versioned binary stream and a PdfSettings object, and lets
 * a user edit them in a modal dialog. Deserialize reads a leading version number and then the
 * fields in the order that version stored them. Serialize always writes the version 5 layout, so a
 * blob read in an older layout is stored as version 5 the next time it is saved. Setup copies the
 * options into a SetupDialog, shows it, and copies the values back only when the user confirms.
 * The methods are static and share no state; the one contract between them is that Serialize's
 * write order must match the version 5 read order in Deserialize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Kofax.Eclipse.Base;

using GALRANIA.Common;
using GALRANIA.Common.PdfLib;

namespace AllaRa.CB_Exporter.Image.PDF
{
    /// <summary>
    /// Provides general access to PDF settings options.
    /// </summary>
    internal class Settings
    {
        /// <summary>
        /// Deserializes PDF options from the given stream and returns a PdfSettings instance.
        /// </summary>
        /// <param name="input">Input stream.</param>
        internal static PdfSettings Deserialize(Stream input)
        {
            // The object is created before reading so that, if reading stops partway, fields
            // already read keep their values and the rest keep whatever PdfSettings starts with;
            // it is returned in either case.
            PdfSettings settings = new PdfSettings();
            using (Deserializer deserializer = new Deserializer(input))
            {
                // Author, Subject and Keywords exist only in the version 5 layout, so setting them
                // to empty strings first gives older blobs a defined value for these three fields.
                settings.Author = string.Empty;
                settings.Subject = string.Empty;
                settings.Keywords = string.Empty;

                // Any exception inside this block is swallowed by the empty catch below, including
                // an unknown version or a stream that ends early. Callers therefore always receive
                // a PdfSettings and cannot tell a partial read from a complete one.
                try
                {
                    // The first Int32 selects the layout. The stream carries no field names, so
                    // each case must read fields in exactly the order that version wrote them.
                    int version = deserializer.ReadInt32();

                    switch (version)
                    {
                        case 0: // version 0 - ANSI, no file attributes
                        {
                            // Version 0 reads passwords with plain ReadString, while later
                            // versions use ReadPassword. Only the two passwords and the
                            // permissions exist in this layout.
                            settings.UserPassword = deserializer.ReadString();
                            settings.OwnerPassword = deserializer.ReadString();
                            settings.Allowed = (PdfSettings.Permissions)deserializer.ReadInt32();
                            break;
                        }
                        case 1: // version 1 - UNICODE, no file attributes
                        {
                            // Version 1 matches version 0 field for field and differs only in
                            // reading passwords through ReadPassword.
                            settings.UserPassword = deserializer.ReadPassword();
                            settings.OwnerPassword = deserializer.ReadPassword();
                            settings.Allowed = (PdfSettings.Permissions)deserializer.ReadInt32();
                            break;
                        }
                        case 2: // version 2 - UNICODE
                        {
                            settings.UserPassword = deserializer.ReadPassword();
                            settings.OwnerPassword = deserializer.ReadPassword();
                            settings.Allowed = (PdfSettings.Permissions)deserializer.ReadInt32();

                            //
                            // Focus tab
                            //
                            settings.FullScreen = deserializer.ReadBoolean();
                            // Version 2 appends the Focus tab and then the Window tab fields after
                            // the permissions. Title comes after the Focus fields here, unlike the
                            // later layouts, which read it near the start.
                            settings.ResizeToPage = deserializer.ReadBoolean();
                            settings.Center = deserializer.ReadBoolean();
                            settings.Layout = (PdfSettings.PageLayout)deserializer.ReadInt32();
                            settings.StartPage = deserializer.ReadInt32();
                            {
                                int value = deserializer.ReadInt32();
                                // Versions 2 and 3 stored magnification codes one lower than the
                                // current enum for values above 4. Values up to 4 pass through
                                // unchanged and larger ones move up by one. For example, stored 4
                                // stays 4 and stored 5 becomes 6, so enum value 5 cannot come out
                                // of this mapping.
                                settings.Magnify = (PdfSettings.Magnification)(4 >= value ? value : value + 1);
                            }

                            //
                            // Window tab
                            //
                            settings.Title = deserializer.ReadString();
                            settings.ShowTitle = deserializer.ReadBoolean();
                            settings.ShowMenuBar = deserializer.ReadBoolean();
                            settings.ShowToolBars = deserializer.ReadBoolean();
                            // Version 2 stored navigation as a boolean: true becomes Navigation
                            // value 1 and false becomes 0.
                            settings.Navigate = (PdfSettings.Navigation)(deserializer.ReadBoolean() ? 1 : 0);
                            settings.ShowWindowControls = deserializer.ReadBoolean();
                            break;
                        }
                        case 3: // version 3 - UNICODE, custom flavour, different navigate value
                        {
                            // Version 3 adds Flavour and Bookmarks, moves Title to the front and
                            // groups the viewer flags before the enums. Because of this order it
                            // cannot share reading code with version 2, even though most fields
                            // are the same.
                            settings.Flavour = deserializer.ReadGuid();
                            settings.Title = deserializer.ReadString();
                            settings.Bookmarks = deserializer.ReadString();
                            settings.UserPassword = deserializer.ReadPassword();
                            settings.OwnerPassword = deserializer.ReadPassword();
                            settings.Allowed = (PdfSettings.Permissions)deserializer.ReadInt32();
                            settings.FullScreen = deserializer.ReadBoolean();
                            settings.ResizeToPage = deserializer.ReadBoolean();
                            settings.Center = deserializer.ReadBoolean();
                            settings.ShowTitle = deserializer.ReadBoolean();
                            settings.ShowMenuBar = deserializer.ReadBoolean();
                            settings.ShowToolBars = deserializer.ReadBoolean();
                            settings.ShowWindowControls = deserializer.ReadBoolean();
                            // From version 3 on, navigation is stored as an Int32 and cast
                            // directly instead of being derived from a boolean.
                            settings.Navigate = (PdfSettings.Navigation)deserializer.ReadInt32();
                            settings.Layout = (PdfSettings.PageLayout)deserializer.ReadInt32();
                            settings.StartPage = deserializer.ReadInt32();
                            {
                                int value = deserializer.ReadInt32();
                                // Same shift as in version 2: stored values above 4 are
                                // incremented to reach the current enum numbering.
                                settings.Magnify = (PdfSettings.Magnification)(4 >= value ? value : value + 1);
                            }
                            break;
                        }
                        case 4: // version 4 - UNICODE, custom flavour, different magnify values
                        {
                            settings.Flavour = deserializer.ReadGuid();
                            settings.Title = deserializer.ReadString();
                            settings.Bookmarks = deserializer.ReadString();
                            settings.UserPassword = deserializer.ReadPassword();
                            settings.OwnerPassword = deserializer.ReadPassword();
                            settings.Allowed = (PdfSettings.Permissions)deserializer.ReadInt32();
                            settings.FullScreen = deserializer.ReadBoolean();
                            settings.ResizeToPage = deserializer.ReadBoolean();
                            settings.Center = deserializer.ReadBoolean();
                            settings.ShowTitle = deserializer.ReadBoolean();
                            settings.ShowMenuBar = deserializer.ReadBoolean();
                            settings.ShowToolBars = deserializer.ReadBoolean();
                            settings.ShowWindowControls = deserializer.ReadBoolean();
                            settings.Navigate = (PdfSettings.Navigation)deserializer.ReadInt32();
                            settings.Layout = (PdfSettings.PageLayout)deserializer.ReadInt32();
                            settings.StartPage = deserializer.ReadInt32();
                            // Version 4 matches version 3 in every field. The only difference is
                            // that magnification is already stored in the current numbering, so it
                            // is cast with no shift.
                            settings.Magnify = (PdfSettings.Magnification)deserializer.ReadInt32();
                            break;
                        }
                        case 5: // version 5 - UNICODE, custom flavour, author, subject and keywords
                        {
                            // Version 5 inserts Author, Subject and Keywords between Title and
                            // Bookmarks. This is the layout Serialize writes, so a change to
                            // either method needs the same change in the other.
                            settings.Flavour = deserializer.ReadGuid();
                            settings.Title = deserializer.ReadString();
                            settings.Author = deserializer.ReadString();
                            settings.Subject = deserializer.ReadString();
                            settings.Keywords = deserializer.ReadString();
                            settings.Bookmarks = deserializer.ReadString();
                            settings.UserPassword = deserializer.ReadPassword();
                            settings.OwnerPassword = deserializer.ReadPassword();
                            settings.Allowed = (PdfSettings.Permissions)deserializer.ReadInt32();
                            settings.FullScreen = deserializer.ReadBoolean();
                            settings.ResizeToPage = deserializer.ReadBoolean();
                            settings.Center = deserializer.ReadBoolean();
                            settings.ShowTitle = deserializer.ReadBoolean();
                            settings.ShowMenuBar = deserializer.ReadBoolean();
                            settings.ShowToolBars = deserializer.ReadBoolean();
                            settings.ShowWindowControls = deserializer.ReadBoolean();
                            settings.Navigate = (PdfSettings.Navigation)deserializer.ReadInt32();
                            settings.Layout = (PdfSettings.PageLayout)deserializer.ReadInt32();
                            settings.StartPage = deserializer.ReadInt32();
                            settings.Magnify = (PdfSettings.Magnification)deserializer.ReadInt32();
                            break;
                        }
                        default:
                        {
                            // This throw is absorbed by the catch below. The caller then gets the
                            // empty Author, Subject and Keywords set above, with every other field
                            // as PdfSettings initialised it.
                            throw new Exception("Deserialization: Unexpected version.");
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // Reached whether the read completed, stopped partway or failed on the version number.
            return settings;
        }

        /// <summary>
        /// Serializes and writes PDF options to the given output stream.
        /// </summary>
        /// <param name="output">Output stream.</param>
        /// <param name="settings">PDF settings.</param>
        internal static void Serialize(Stream output, PdfSettings settings)
        {
            using (Serializer serializer = new Serializer(output))
            {
                // The version is always 5, so anything written here is read back through case 5 of
                // Deserialize.
                serializer.Write(5); // version code

                serializer.Write(settings.Flavour);
                serializer.Write(settings.Title);
                serializer.Write(settings.Author);
                serializer.Write(settings.Subject);
                serializer.Write(settings.Keywords);
                serializer.Write(settings.Bookmarks);
                // Passwords go through WritePassword rather than Write so they round-trip with
                // ReadPassword on the read side.
                serializer.WritePassword(settings.UserPassword);
                serializer.WritePassword(settings.OwnerPassword);
                // Enums are written as Int32 casts, which pairs with the ReadInt32-and-cast steps
                // in Deserialize.
                serializer.Write((int)settings.Allowed);
                serializer.Write(settings.FullScreen);
                serializer.Write(settings.ResizeToPage);
                serializer.Write(settings.Center);
                serializer.Write(settings.ShowTitle);
                serializer.Write(settings.ShowMenuBar);
                serializer.Write(settings.ShowToolBars);
                serializer.Write(settings.ShowWindowControls);
                serializer.Write((int)settings.Navigate);
                serializer.Write((int)settings.Layout);
                serializer.Write(settings.StartPage);
                // Magnify is written in the current enum numbering, which is why case 5 reads it
                // back with no shift.
                serializer.Write((int)settings.Magnify);
            }
        }

        /// <summary>
        /// Performs a GUI setup.
        /// </summary>
        /// <param name="settings">PDF settings.</param>
        /// <param name="exporters">PDF exporters of a PDF document being exporting.</param>
        /// <param name="job">Exported job (contains index fields, multiple process documents that include multiple pages etc.)</param>
        /// <param name="indexFieldNames">A general set of all the index field names of all the process documents in the exported job.</param>
        /// <param name="releaseData">These may be other than index data. Such data may have arbitrary key-value pairs.</param>
        /// <param name="imageLevel">Image level of the export.</param>
        internal static void Setup(PdfSettings settings, IList<IExporter> exporters, IJob job, ICollection indexFieldNames, IDictionary<string, string> releaseData, FolderSettings.ImageLevel imageLevel)
        {
            // The exporters, job, index field names, release data and image level go only to the
            // dialog's constructor. The option values are loaded through properties in the lines
            // below.
            SetupDialog dialog = new SetupDialog(exporters, job, indexFieldNames, releaseData, imageLevel);
            dialog.Flavour = settings.Flavour;
            dialog.Title = settings.Title;
            dialog.Author = settings.Author;
            dialog.Subject = settings.Subject;
            dialog.Keywords = settings.Keywords;
            dialog.Bookmarks = settings.Bookmarks;
            dialog.UserPassword = settings.UserPassword;
            dialog.OwnerPassword = settings.OwnerPassword;
            dialog.Allowed = settings.Allowed;
            dialog.FullScreen = settings.FullScreen;
            dialog.ResizeToPage = settings.ResizeToPage;
            dialog.Center = settings.Center;
            dialog.ShowTitle = settings.ShowTitle;
            dialog.ShowMenuBar = settings.ShowMenuBar;
            dialog.ShowToolBars = settings.ShowToolBars;
            dialog.ShowWindowControls = settings.ShowWindowControls;
            dialog.Navigate = settings.Navigate;
            dialog.Layout = settings.Layout;
            dialog.StartPage = settings.StartPage;
            dialog.Magnify = settings.Magnify;

            // Only OK commits the edits. Any other result leaves settings exactly as passed in, so
            // cancelling keeps the caller's values. The properties copied back mirror the ones
            // loaded above, so a new option must be added to both lists as well as to Serialize
            // and Deserialize.
            if (DialogResult.OK == dialog.ShowDialog())
            {
                settings.Flavour = dialog.Flavour;
                settings.Title = dialog.Title;
                settings.Author = dialog.Author;
                settings.Subject = dialog.Subject;
                settings.Keywords = dialog.Keywords;
                settings.Bookmarks = dialog.Bookmarks;
                settings.UserPassword = dialog.UserPassword;
                settings.OwnerPassword = dialog.OwnerPassword;
                settings.Allowed = dialog.Allowed;
                settings.FullScreen = dialog.FullScreen;
                settings.ResizeToPage = dialog.ResizeToPage;
                settings.Center = dialog.Center;
                settings.ShowTitle = dialog.ShowTitle;
                settings.ShowMenuBar = dialog.ShowMenuBar;
                settings.ShowToolBars = dialog.ShowToolBars;
                settings.ShowWindowControls = dialog.ShowWindowControls;
                settings.Navigate = dialog.Navigate;
                settings.Layout = dialog.Layout;
                settings.StartPage = dialog.StartPage;
                settings.Magnify = dialog.Magnify;
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed
            // explicitly once its values have been copied out.
            dialog.Dispose();
        }
    }
}
