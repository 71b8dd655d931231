/*
 * Exercises the static gate that HardLockManagement.AllocateMem sets. Each call replaces the
 * previous outcome, so a failed or null segment closes the gate again, and while the gate is
 * closed the constructor and GetLockInfo throw InvalidOperationException. With a good segment but
 * no lock attached, GetLockInfo reports KeyNotFound.
 */
using System;
using Bradaren;
using Xunit;

namespace Quavarel.HardLock.Tests
{
    // The library's state is static, so every test stays in this one class and runs in turn.
    public class HardLockManagementTests
    {
        [Fact]
        public void AllocateMemFollowsTheSegmentAndClosesAgainOnNull()
        {
            Assert.True(HardLockManagement.AllocateMem(new MemoryMan64(1024)));
            // MemoryMan64(0) allocates no array, so ValidAllocate is false and AllocateMem returns
            // false.
            Assert.False(HardLockManagement.AllocateMem(new MemoryMan64(0)));
            Assert.True(HardLockManagement.AllocateMem(new MemoryMan64(1024)));
            Assert.False(HardLockManagement.AllocateMem(null));
            Assert.Throws<InvalidOperationException>(() => HardLockManagement.GetLockInfo());
        }

        [Fact]
        public void ConstructorAndGetLockInfoThrowUntilAllocateMemSucceeds()
        {
            // Closes the gate first, because an earlier test may have left it open.
            HardLockManagement.AllocateMem(new MemoryMan64(0));
            Assert.Throws<InvalidOperationException>(() => new HardLockManagement());
            Assert.Throws<InvalidOperationException>(() => HardLockManagement.GetLockInfo());

            HardLockManagement.AllocateMem(new MemoryMan64(1024));
            new HardLockManagement();
        }

        [Fact]
        public void GetLockInfoReportsKeyNotFoundWithNoLockAttached()
        {
            HardLockManagement.AllocateMem(new MemoryMan64(1024));

            HardLockInfo li = HardLockManagement.GetLockInfo();

            Assert.Equal(LockErrors.KeyNotFound, li.LockError);
            Assert.Equal(LockTypes.Unknown, li.LockType);
        }
    }
}
