/*
 * Entry point; its only step initializes the shared Settings instance.
 */
using HauntedHouseRide.Manager;

namespace HauntedHouseRide
{
    class Program
    {
        static void Main()
        {
            Settings.Instance.Init();
        }
    }
}
