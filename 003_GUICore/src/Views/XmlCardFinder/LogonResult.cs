/*
 * Internal enum for the three outcomes of a logon attempt.
 */
namespace GUI.Core.Views.XmlCardFinder
{
  enum LogonResult
  {
    Success,
    Invalid,
    Aborted
  }
}
