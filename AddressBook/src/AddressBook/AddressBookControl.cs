/*
 * Provides the DevExpress user control shown for the address book processor. The host gets it
 * through ControlWindow. SetProcessor then ties it to a ProcessorBase by subscribing OnDataChange
 * to that processor's DataChange event, and Cleanup removes that subscription. Cleanup has to run
 * before the control is discarded, because the processor's delegate otherwise keeps the control
 * reachable.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using NLog;
using SharedTypes;
using DevExpress.XtraEditors;

namespace AddressBook
{
    public class AddressBookControl : XtraUserControl, IProcessorControl
    {
        private IContainer components;
        private ProcessorBase processor;

        public AddressBookControl()
        {
            initComponents();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != this.components)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout changes are batched between SuspendLayout and ResumeLayout(false). The 6×13
        /// font-based scale and the 214×186 size are the baseline that AutoScaleMode.Font rescales
        /// from.
        /// </summary>
        private void initComponents()
        {
            this.SuspendLayout();
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = StringDecoder.DecodeBase64Text("QQBkAGQAcgBlAHMAcwBCAG8AbwBrAEMAbwBuAHQAcgBvAGwA");
            base.Size = new System.Drawing.Size(214, 186);
            base.ResumeLayout(false);
        }

        public System.Windows.Forms.UserControl ControlWindow
        {
            get
            {
                return this;
            }
        }

        public void Cleanup()
        {
            if (null != this.processor)
            {
                // A fresh delegate for the same method still unsubscribes, because delegate
                // removal matches by target and method.
                this.processor.DataChange -= new ProcessorDataChange(OnDataChange);
            }
        }

        public void SetProcessor(IProcessorDataChange processor)
        {
            this.processor = processor as ProcessorBase;
            this.processor.DataChange += new ProcessorDataChange(OnDataChange);
        }

        public void SetFocus()
        {
        }

        private void OnDataChange(PluginParameter parameter)
        {
        }
    }
}
