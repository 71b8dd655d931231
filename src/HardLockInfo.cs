/*
 * Holds the result of one lock read. HardLockInfo carries six settable properties typed by the
 * enums below, and each enum lists Unknown first as its zero value, so any field left unset reads
 * as Unknown.
 */
namespace Quavarel.HardLock
{
    public class HardLockInfo
    {
        #region Properties (6)

        // A new HardLockInfo starts at LockErrors.Unknown and LockTypes.Unknown, never Ok.
        public LockErrors LockError { get; set; }

        public LockTypes LockType { get; set; }

        public SamanehEditions SamanehEdition { get; set; }

        public SamanehDBTypes SamanehDBType { get; set; }

        public QuavarelEditions QuavarelEdition { get; set; }

        /// <summary>
        /// Has no initial value, so it stays null until a reader assigns it.
        /// </summary>
        public string OwnerName { get; set; }

        #endregion Properties
    }

    /// <summary>
    /// Ok is value 1, not 0, so a default error never reads as success.
    /// </summary>
    public enum LockErrors
    {
        Unknown,
        Ok,
        ExceedLimitBuffer,
        InvalidBufferAddress,
        InvalidSeed,
        InvalidChallengPassWord,
        InvalidLockNumber,
        KeyNotFound,
        InvalidUserPassWord,
        InvalidLockData,
        InvalidLockType
    }

    public enum LockTypes
    {
        Unknown,
        Samaneh,
        Mix,
        Quavarel
    }

    public enum SamanehEditions
    {
        Unknown,
        Light,
        Standard,
        Gold
    }

    public enum SamanehDBTypes
    {
        Unknown,
        Access,
        SQL
    }

    public enum QuavarelEditions
    {
        Unknown,
        Gold
    }
}
