/*
 * Offers an authentication registration entry point whose body does nothing.
 */
using System.Web;

namespace CoreWeb
{
    public static class AuthConfig 
    {
        public static void RegisterAuth() 
        {
        }
    }
}
