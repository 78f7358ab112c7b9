// Stand-in for the licence server. It always refuses: no licence server is reachable here,
// and no licence key is made.
using System;

namespace SoldeVex.PriveBex.Business.Core
{
    public static class LicenseFactory
    {
        public static String GenerateUserLicense(String clientId, String userName)
        {
            throw new Exception("No licence server is reachable: the user licence for " + userName + " cannot be generated.");
        }
    }
}
