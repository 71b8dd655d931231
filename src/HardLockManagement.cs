/*
 * Puts lock reading behind a static flag. AllocateMem records whether the given MemoryMan64
 * reports a valid allocation, and both the constructor and GetLockInfo throw
 * InvalidOperationException unless that flag is set. AllocateMem must therefore succeed first, and
 * GetLockInfo then delegates to a new FormAx.
 */
using System;
using System.Runtime;
using System.Security.Permissions;
using Bradaren;

namespace Quavarel.HardLock
{
    public class HardLockManagement
    {
        #region Methods (2)

        // Public Methods (2) 


        public static bool AllocateMem(MemoryMan64 Mem64)
        {
            // A null argument or an invalid allocation clears the flag, so a later failed call
            // revokes an earlier success.
            if (Mem64 == null)
            {
                IsAllocMem64 = false;
                return false;
            }
            else
            {
                if (Mem64.StateSegment.ValidAllocate)
                    IsAllocMem64 = true;
                else
                    IsAllocMem64 = false;

                return IsAllocMem64;
            }
        }

        public HardLockManagement()
        {
            if (!m_bSuppressMemoryCheck)
            {
                if (!IsAllocMem64)
                    throw new System.InvalidOperationException(ProtectedStrings.Get(328));
              
            }

        }

        public static HardLockInfo GetLockInfo()
        {        
            if (!m_bSuppressMemoryCheck)
            {
                if (!IsAllocMem64)
                    throw new System.InvalidOperationException(ProtectedStrings.Get(412));
               
            }

            FormAx frmAx = new FormAx();
            return frmAx.GetLockInfo();
        }

        #endregion Methods

        #region Fields (2) 

        private static bool m_bSuppressMemoryCheck = false;
        private static bool IsAllocMem64 = false;

        #endregion Fields
    }
}
