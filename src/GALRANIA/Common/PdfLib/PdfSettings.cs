using System;
using System.Collections.Generic;

namespace GALRANIA.Common.PdfLib
{
    /// <summary>
    /// Options of a PDF document: which converter makes it, its document information (each one
    /// names the index field that gives the value), passwords and permissions, and how a viewer
    /// opens it.
    /// </summary>
    internal class PdfSettings
    {
        /// <summary>
        /// The panel a viewer shows beside the pages.
        /// </summary>
        internal enum Navigation
        {
            None,
            Thumbnails,
            Bookmarks,
        }

        /// <summary>
        /// Continuous lets the viewer choose; the others follow the PDF PageLayout names in
        /// order.
        /// </summary>
        internal enum PageLayout
        {
            Continuous = 0,
            SinglePage,
            SingleColumn,
            LeftPage,
            LeftColumn,
            RightPage,
            RightColumn,
        }

        internal enum Magnification
        {
            Default,
            ActualSize,
            FitPage,
            FitWidth,
            FitHeight,
            P10,
            P25,
            P50,
            P75,
            P100,
        }

        /// <summary>
        /// What a reader who opens the document with the user password may do. The setup dialog
        /// and the PDF writer name the same flags differently: each second name is an alias.
        /// </summary>
        [Flags]
        internal enum Permissions
        {
            Print = 1,
            PrintHiRes = 2,
            Copy = 4,
            Change = 8,
            Comment = 16,
            FillForms = 32,
            ContentAccessible = 64,
            Assemble = 128,

            HighQualityPrint = PrintHiRes,
            Modify = Change,
            Note = Comment,
            DisabilityAccess = ContentAccessible,
        }

        internal PdfSettings()
        {
            // The host's "PDF" converter.
            Flavour = new Guid("{2B1F36CB-D295-45C4-85CB-11D743DFDBE4}");
            Title = string.Empty;
            Author = string.Empty;
            Subject = string.Empty;
            Keywords = string.Empty;
            Bookmarks = string.Empty;
            UserPassword = string.Empty;
            OwnerPassword = string.Empty;
            Allowed = Permissions.Print | Permissions.PrintHiRes | Permissions.Copy | Permissions.Change |
                      Permissions.Comment | Permissions.FillForms | Permissions.ContentAccessible |
                      Permissions.Assemble;
            ShowTitle = true;
            ShowMenuBar = true;
            ShowToolBars = true;
            ShowWindowControls = true;
            Navigate = Navigation.None;
            Layout = PageLayout.Continuous;
            StartPage = 1;
            Magnify = Magnification.Default;
            CustomProperties = new List<string>();
        }

        /// <summary>
        /// Id of the converter that makes the document.
        /// </summary>
        internal Guid Flavour { get; set; }

        internal string Title { get; set; }
        internal string Author { get; set; }
        internal string Subject { get; set; }
        internal string Keywords { get; set; }
        internal string Bookmarks { get; set; }

        internal string UserPassword { get; set; }
        internal string OwnerPassword { get; set; }
        internal Permissions Allowed { get; set; }

        internal bool FullScreen { get; set; }
        internal bool ResizeToPage { get; set; }
        internal bool Center { get; set; }
        internal bool ShowTitle { get; set; }
        internal bool ShowMenuBar { get; set; }
        internal bool ShowToolBars { get; set; }
        internal bool ShowWindowControls { get; set; }
        internal Navigation Navigate { get; set; }
        internal PageLayout Layout { get; set; }
        internal int StartPage { get; set; }
        internal Magnification Magnify { get; set; }

        /// <summary>
        /// Index fields written as custom document information when UseCustomProperties is set.
        /// </summary>
        internal bool UseCustomProperties { get; set; }
        internal List<string> CustomProperties { get; set; }
    }
}
