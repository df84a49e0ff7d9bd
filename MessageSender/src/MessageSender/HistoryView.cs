/*
 * A grid view for the message history that hides notes and colours rows by message status. The
 * constructor sets the colours and subscribes three grid events. RowFiltering drops note records
 * from the view. RowObjectCustomDraw sets each row's text colour from its StatusID, and
 * RowCellStyle overrides cell colours for selected and failed rows. All three read the record
 * behind a row, so they act only when the data holds MessageRecord items.
 */
using PhoneSupport;

namespace MessageSender
{
    public class HistoryView : DevExpress.XtraGrid.Views.Grid.GridView
    {
        public HistoryView()
        {
            this.sentForeColor = System.Drawing.Color.Navy;
            this.receivedForeColor = System.Drawing.Color.DarkGreen;
            // no cell colour of its own: a cell keeps its row's sent or received colour
            this.cellForeColor = System.Drawing.Color.Empty;
            this.RowFiltering += this.OnHistoryViewRowFiltering;
            this.RowObjectCustomDraw += this.OnHistoryViewRowObjectCustomDraw;
            this.RowCellStyle += this.OnHistoryViewRowCellStyle;
        }

        /// <summary>
        /// The record is looked up by list-source index in a MessageHistory data source. Another
        /// data source, an index outside 0 to Count-1, or a null record leaves the grid's own
        /// filtering in place. Handled = true makes the grid use the Visible = false set here for
        /// notes.
        /// </summary>
        private void OnHistoryViewRowFiltering(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e)
        {
            MessageHistory history = this.DataSource as MessageHistory;
            if (history == null) return;

            if ((e.ListSourceRow < 0) || (e.ListSourceRow) > (history.Count - 1)) return;

            MessageRecord record = history[e.ListSourceRow];

            if (record == null) return;

            if (record.IsNote)
            {
                e.Visible = false;
                e.Handled = true;
            }
        }

        private System.Drawing.Color sentForeColor;
        private System.Drawing.Color receivedForeColor;

        private void OnHistoryViewRowObjectCustomDraw(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            MessageRecord record = this.GetRow(e.RowHandle) as MessageRecord;
            if (record != null)
            {
                // Both outgoing states share sentForeColor. A StatusID that matches no case leaves
                // the row's colour as the grid set it.
                switch ((MessageRecord.MessageStateEnum)record.StatusID)
                {
                    case (MessageRecord.MessageStateEnum.eMessageBeingSent):
                        {
                            e.Appearance.ForeColor = this.sentForeColor;
                        }
                        break;
                    case (MessageRecord.MessageStateEnum.eMessageWasSent):
                        {
                            e.Appearance.ForeColor = this.sentForeColor;
                        }
                        break;
                    case (MessageRecord.MessageStateEnum.eMessageFailed):
                        {
                            e.Appearance.ForeColor = System.Drawing.Color.Tomato;
                        }
                        break;
                    case (MessageRecord.MessageStateEnum.eMessageRecieved):
                        {
                            e.Appearance.ForeColor = this.receivedForeColor;
                        }
                        break;
                }
            }
        }
        private System.Drawing.Color cellForeColor;
      
        public void OnHistoryViewRowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs eventArgs)
        {
            MessageRecord record = this.GetRow(eventArgs.RowHandle) as MessageRecord;

            // The selection test comes before the record check, so a selected row gets white text
            // even with no MessageRecord behind it. A failed row that is not selected keeps Tomato
            // at cell level too.
            if (this.IsRowSelected(eventArgs.RowHandle))
            {
                eventArgs.Appearance.ForeColor = System.Drawing.Color.White;
            }
            else if (record != null)
            {
                switch ((MessageRecord.MessageStateEnum)record.StatusID)
                {
                    case (MessageRecord.MessageStateEnum.eMessageFailed):
                        {
                            eventArgs.Appearance.ForeColor = System.Drawing.Color.Tomato;
                        }
                        break;
                    default:
                        {
                            eventArgs.Appearance.ForeColor = this.cellForeColor;
                        }
                        break;
                }
            }
        }
    }
}
