// Stand-in for AxTINYLib.AxTiny, the hardware lock's ActiveX control. The device is not
// rebuilt: no lock is attached here, so the control always refuses with code 6 (key not
// found) and an empty data partition.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxTINYLib
{
    public class AxTiny : Control, ISupportInitialize
    {
        public AxHost.State OcxState { get; set; }

        public bool Initialize { get; set; }

        public string UserPassWord { get; set; }

        public bool ShowTinyInfo { get; set; }

        public int TinyErrCode
        {
            get { return 6; }
        }

        public string DataPartition
        {
            get { return string.Empty; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
