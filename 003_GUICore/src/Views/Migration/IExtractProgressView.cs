/*
 * Progress window for an extraction: shows filename, percent, log and button text, can ask for a
 * filename, and raises Abort and OnShow.
 */
using System;

namespace GUI.Core.Views.Migration
{
    public interface IExtractProgressView
    {
        event Action Abort;

        event Action OnShow;
        
        string Filename { set; }

        double Percent { set; }

        string[] Log { set; }

        string ButtonText { set; }

        string AskFilename();

        void AppendLog(string message);
    }
}
