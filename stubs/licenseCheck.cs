// Stand-in for the licence check, whose key scheme is not in these sources. It refuses every key,
// so the program always runs as the trial (試用中).
namespace SolteLio
{
    public static class licenseCheck
    {
        public static bool checkKey()
        {
            return false;
        }
    }
}
