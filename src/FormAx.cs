/*
 * Reads the data partition of a hardware lock through the hosted ActiveX control axTiny and turns
 * it into a HardLockInfo. GetLockInfo opens the control with a password and maps its numeric error
 * code to LockErrors. It then checks field 0 of the dot-separated partition, picks the lock type
 * from its first five characters and hands the whole string to one of three type-specific parsers.
 * Each parser splits the string again and fills in editions, database type and owner name. A
 * finally block switches the control off, so every exit from GetLockInfo, the catch included,
 * leaves it uninitialized.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;




namespace Quavarel.HardLock
{
    public class FormAx : System.Windows.Forms.Form
    {
        #region Methods (11)

        // Public Methods (2)

        public FormAx()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        /// <summary>
        /// Called by HardLockManagement.GetLockInfo on a fresh form. The other fields of the
        /// returned HardLockInfo are filled in only when its LockError is Ok.
        /// </summary>
        public HardLockInfo GetLockInfo()
        {
            try
            {                
                // The control is opened here and closed again in the finally block, whichever path
                // is taken.
                axTiny.Initialize = true;
                axTiny.UserPassWord = ProtectedStrings.Get(0);
                axTiny.ShowTinyInfo = true;
                
                HardLockInfo li = new HardLockInfo();

                // Codes 0 to 7 map one-to-one. Any other code leaves LockError at whatever the new
                // HardLockInfo set it to.
                switch (axTiny.TinyErrCode)
                {
                    case 0:
                        li.LockError = LockErrors.Ok;
                        break;
                    case 1:
                        li.LockError = LockErrors.ExceedLimitBuffer;
                        break;
                    case 2:
                        li.LockError = LockErrors.InvalidBufferAddress;
                        break;
                    case 3:
                        li.LockError = LockErrors.InvalidSeed;
                        break;
                    case 4:
                        li.LockError = LockErrors.InvalidChallengPassWord;
                        break;
                    case 5:
                        li.LockError = LockErrors.InvalidLockNumber;
                        break;
                    case 6:
                        li.LockError = LockErrors.KeyNotFound;
                        break;
                    case 7:
                        li.LockError = LockErrors.InvalidUserPassWord;
                        break;
                }

                // A driver error ends the call here, so the result carries only the error, with no
                // type or owner.
                if (li.LockError != LockErrors.Ok)
                    return li;

                string strData = axTiny.DataPartition;

                if (string.IsNullOrEmpty(strData))
                {
                    li.LockError = LockErrors.InvalidLockData;
                    return li;
                }

                string[] vals = strData.Split('.');

                // Split always returns at least one element, so vals[0] exists even when the
                // partition has no dots. For example, "abc" gives ["abc"], which then fails the
                // length check.
                if (string.IsNullOrEmpty(vals[0]))
                {
                    li.LockError = LockErrors.InvalidLockData;
                    return li;
                }
                else
                {
                    // Field 0 must be exactly 16 characters long. This also guarantees that the
                    // five-character Substring below cannot throw.
                    if (vals[0].Length != 16)
                    {
                        li.LockError = LockErrors.InvalidLockData;
                        return li;
                    }
                }

                // Only the five-character prefix chooses the type here. Each parser later compares
                // the full 16-character field.
                string strLock = vals[0].Substring(0, 5);

                if (strLock == ProtectedStrings.Get(66))
                    li.LockType = LockTypes.Samaneh;
                else if (strLock == ProtectedStrings.Get(80))
                    li.LockType = LockTypes.Mix;
                else if(strLock==ProtectedStrings.Get(94))
                    li.LockType = LockTypes.Quavarel;
                else
                {
                    li.LockType = LockTypes.Unknown;
                    li.LockError = LockErrors.InvalidLockType;
                    return li;
                }

                // The whole strData, not vals, is passed on, so each parser splits it again
                // itself.
                switch (li.LockType)
                {
                    case LockTypes.Samaneh:
                        return GetSamanehInfo(strData);
                    case LockTypes.Mix:
                        return GetMixInfo(strData);
                    case LockTypes.Quavarel:
                        return GetQuavarelInfo(strData);
                }

                return li;
            }
            catch
            {
                // Any exception lands here and becomes LockErrors.Unknown, so GetLockInfo does not
                // throw to its caller. This includes an index error raised by a parser reading a
                // record that is too short.
                HardLockInfo li = new HardLockInfo();
                li.LockError = LockErrors.Unknown;

                return li;
            }
            finally
            {
                // Runs after each of the early returns above as well as after the catch.
                axTiny.Initialize = false;
            }

        }

        // Private Methods (4)

        private HardLockInfo GetSamanehInfo(string strData)
        {
            HardLockInfo li = new HardLockInfo();

            string[] vals = strData.Split('.');

            // Field 0 must match a full marker string exactly, which is stricter than the prefix
            // test in GetLockInfo.
            if (vals[0] != ProtectedStrings.Get(108))
            {
                li.LockError = LockErrors.InvalidLockData;
                return li;
            }

            // Fields 1 to 3 are read without checking how many fields exist. A shorter record
            // throws, and GetLockInfo reports it as Unknown.
            string sEdition = vals[1];

            // Edition or database text that matches nothing becomes Unknown rather than an error,
            // so LockError still ends up Ok.
            if (sEdition == ProtectedStrings.Get(144))
                li.SamanehEdition = SamanehEditions.Light;
            else if (sEdition == ProtectedStrings.Get(150))
                li.SamanehEdition = SamanehEditions.Standard;
            else if (sEdition == ProtectedStrings.Get(156))
                li.SamanehEdition = SamanehEditions.Gold;
            else
                li.SamanehEdition = SamanehEditions.Unknown;

            string sDBType = vals[2];

            if (sDBType == ProtectedStrings.Get(162))
                li.SamanehDBType = SamanehDBTypes.Access;
            else if (sDBType == ProtectedStrings.Get(168))
                li.SamanehDBType = SamanehDBTypes.SQL;
            else
                li.SamanehDBType = SamanehDBTypes.Unknown;

            li.OwnerName = vals[3];

            li.LockType = LockTypes.Samaneh;
            li.LockError = LockErrors.Ok;

            return li;
        }
        private HardLockInfo GetMixInfo(string strData)
        {
            HardLockInfo li = new HardLockInfo();

            string[] vals = strData.Split('.');

            // Same exact check on field 0 as the Samaneh parser, against a different marker.
            if (vals[0] != ProtectedStrings.Get(174))
            {
                li.LockError = LockErrors.InvalidLockData;
                return li;
            }

                        // Mix records hold the owner in field 1, whereas Samaneh records hold it
                        // in field 3.
                        li.OwnerName = vals[1];

            // Field 2 packs one digit per setting. Position 0 is the Samaneh edition, position 1
            // the database type and position 2 the Quavarel edition. For example, "321" decodes to
            // Gold, SQL and Gold.
            string sValue = vals[2];

            // sValue must have at least three characters. A shorter value throws an
            // IndexOutOfRangeException, which the catch in GetLockInfo turns into Unknown.
            switch (sValue[0])
            {
                case '1':
                    li.SamanehEdition = SamanehEditions.Light;
                    break;
                case '2':
                    li.SamanehEdition = SamanehEditions.Standard;
                    break;
                case '3':
                    li.SamanehEdition = SamanehEditions.Gold;
                    break;
                default:
                    li.SamanehEdition = SamanehEditions.Unknown;
                    break;
            }

            switch (sValue[1])
            {
                case '1':
                    li.SamanehDBType = SamanehDBTypes.Access;
                    break;
                case '2':
                    li.SamanehDBType = SamanehDBTypes.SQL;
                    break;
                default:
                    li.SamanehDBType = SamanehDBTypes.Unknown;
                    break;
            }

            switch (sValue[2])
            {
                case '1':
                    li.QuavarelEdition = QuavarelEditions.Gold;
                    break;
                default:
                    li.QuavarelEdition = QuavarelEditions.Unknown;
                    break;
            }

            li.LockType = LockTypes.Mix;
            li.LockError = LockErrors.Ok;


            return li;
        }
        private HardLockInfo GetQuavarelInfo(string strData)
        {
            HardLockInfo li = new HardLockInfo();

            string[] vals = strData.Split('.');

            // Field 0 must equal this type's own full marker, or the record is rejected as invalid
            // data.
            if (vals[0] != ProtectedStrings.Get(210))
            {
                li.LockError = LockErrors.InvalidLockData;
                return li;
            }

            li.OwnerName = vals[1];

            string sValue = vals[2];

            // Only the first digit of field 2 is read: '1' gives Gold and any other character
            // gives Unknown.
            switch (sValue[0])
            {
                case '1':
                    li.QuavarelEdition = QuavarelEditions.Gold;
                    break;
                default:
                    li.QuavarelEdition = QuavarelEditions.Unknown;
                    break;
            }

            li.LockType = LockTypes.Quavarel;
            li.LockError = LockErrors.Ok;


            return li;
        }
        #region Windows Form Designer generated code
        private void FormAx_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #endregion Methods

        #region Fields (1)

        private System.ComponentModel.IContainer components;

        #endregion Fields
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAx));
            this.axTiny = new AxTINYLib.AxTiny();
            ((System.ComponentModel.ISupportInitialize)(this.axTiny)).BeginInit();
            this.SuspendLayout();
            // 
            // axTiny
            // 
            this.axTiny.Enabled = true;
            this.axTiny.Location = new System.Drawing.Point(12, 12);
            this.axTiny.Name = "axTiny";
            this.axTiny.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axTiny.OcxState")));
            this.axTiny.Size = new System.Drawing.Size(100, 50);
            this.axTiny.TabIndex = 0;
            // 
            // FormAx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(136, 117);
            this.Controls.Add(this.axTiny);
            this.Name = "FormAx";
            this.Text = "FormAx";
            this.Load += new System.EventHandler(this.FormAx_Load);
            ((System.ComponentModel.ISupportInitialize)(this.axTiny)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Created in InitializeComponent, which the constructor calls, so GetLockInfo can use it
        /// only on a constructed form.
        /// </summary>
        private AxTINYLib.AxTiny axTiny;

    }
    

}
