/*
 * Login form data: user name, password, a flag to keep the credentials, and a message string.
 */
using System;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoLogin
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public bool SaveCredentials { get; set; }

        public string Message { get; set; }
    }
}
