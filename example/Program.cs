using System;
using Bradaren;
using Quavarel.HardLock;

namespace Example
{
    // Reads the hardware lock as a calling product does: hand in the memory segment, then read.
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            HardLockManagement.AllocateMem(new MemoryMan64(1024));

            HardLockInfo li = HardLockManagement.GetLockInfo();

            Console.WriteLine("LockError:       " + li.LockError);
            Console.WriteLine("LockType:        " + li.LockType);
            Console.WriteLine("SamanehEdition:  " + li.SamanehEdition);
            Console.WriteLine("SamanehDBType:   " + li.SamanehDBType);
            Console.WriteLine("QuavarelEdition: " + li.QuavarelEdition);
            Console.WriteLine("OwnerName:       " + li.OwnerName);
        }
    }
}
