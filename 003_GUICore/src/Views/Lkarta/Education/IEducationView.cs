/*
 * HTML view with set-only markup, a scripting object and a print icon, plus a Print event and
 * PrintData, which takes HTML.
 */
using System.Drawing;
using System;

namespace GUI.Core.Views.Lkarta.Education
{
    public interface IEducationView
    {
        string Html { set; }
        object ScriptingObject { set; }
        Bitmap PrintIcon { set; }
        event Action Print;

        void PrintData(string html);
    }
}
