namespace AddressBookView
{
	internal partial class ContactPicker
	{
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlTop = new DevExpress.XtraEditors.PanelControl();
			this.lblSearchString = new DevExpress.XtraEditors.LabelControl();
			this.tbSearch = new DevExpress.XtraEditors.TextEdit();
			this.btnNew = new DevExpress.XtraEditors.SimpleButton();
			this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
			this.treeRecipients = new DevExpress.XtraTreeList.TreeList();
			this.colDelivery = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.itemDelivery = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.colContact = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			//
			// pnlTop
			//
			this.pnlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlTop.Controls.Add(this.lblSearchString);
			this.pnlTop.Controls.Add(this.tbSearch);
			this.pnlTop.Controls.Add(this.btnNew);
			this.pnlTop.Controls.Add(this.btnRemove);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(340, 30);
			this.pnlTop.TabIndex = 0;
			//
			// lblSearchString
			//
			this.lblSearchString.Location = new System.Drawing.Point(4, 7);
			this.lblSearchString.Name = "lblSearchString";
			this.lblSearchString.Size = new System.Drawing.Size(54, 20);
			this.lblSearchString.Text = "Search:";
			//
			// tbSearch
			//
			this.tbSearch.Location = new System.Drawing.Point(60, 5);
			this.tbSearch.Name = "tbSearch";
			this.tbSearch.Size = new System.Drawing.Size(124, 20);
			this.tbSearch.TabIndex = 0;
			this.tbSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbSearch_KeyUp);
			this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
			//
			// btnNew
			//
			this.btnNew.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnNew.Location = new System.Drawing.Point(190, 4);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(70, 23);
			this.btnNew.TabIndex = 1;
			this.btnNew.Text = "New";
			this.btnNew.Click += new System.EventHandler(this.New_Click);
			//
			// btnRemove
			//
			this.btnRemove.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnRemove.Location = new System.Drawing.Point(264, 4);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(72, 23);
			this.btnRemove.TabIndex = 2;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.Remove_Click);
			//
			// treeRecipients: 0 = Delivery (ticks the addressee), 1 = Name, 2 = Contact
			//
			this.colDelivery.Caption = "Send";
			this.colDelivery.ColumnEdit = this.itemDelivery;
			this.colDelivery.FieldName = "Selected";
			this.colDelivery.VisibleIndex = 0;
			this.colName.Caption = "Name";
			this.colName.FieldName = "Name";
			this.colName.VisibleIndex = 1;
			this.colContact.Caption = "Contact";
			this.colContact.FieldName = "CellNumber";
			this.colContact.VisibleIndex = 2;
			this.treeRecipients.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
				this.colDelivery,
				this.colName,
				this.colContact});
			this.treeRecipients.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeRecipients.Location = new System.Drawing.Point(0, 30);
			this.treeRecipients.Name = "treeRecipients";
			this.treeRecipients.Size = new System.Drawing.Size(340, 210);
			this.treeRecipients.TabIndex = 1;
			this.treeRecipients.CellValueChanged += new System.EventHandler<DevExpress.XtraTreeList.CellValueChangedEventArgs>(this.treeList_CellValueChanged);
			this.treeRecipients.CellValueChanged += new System.EventHandler<DevExpress.XtraTreeList.CellValueChangedEventArgs>(this.treeRecipients_CellValueChanged);
			this.treeRecipients.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseUp);
			//
			// ContactPicker
			//
			this.Controls.Add(this.treeRecipients);
			this.Controls.Add(this.pnlTop);
			this.Name = "ContactPicker";
			this.Size = new System.Drawing.Size(340, 240);
			((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
