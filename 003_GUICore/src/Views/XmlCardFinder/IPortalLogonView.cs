/*
 * Contract for a portal logon form that carries credentials and a message.
 */
namespace GUI.Core.Views.XmlCardFinder
{
  public interface IPortalLogonView
  {
    string UserName { get; set; }
    string Password { get; set; }
    bool SaveCredentials { get; set; }
    string Message { set; }
  }
}
