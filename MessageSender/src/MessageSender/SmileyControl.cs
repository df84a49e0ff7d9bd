/*
 * Shows eighteen picture buttons in three rows of six and lets the user pick one smiley, then
 * makes the matching text shortcut available to the host. InitializeControls builds the buttons on
 * a borderless panel and wires each button to its own click handler. Each handler takes one entry
 * from the smilies table at a fixed index, stores its shortcut in selectedShortcut and then raises
 * SmileySelected through OnSmileySelected. The event passes no arguments, so listeners read
 * SelectedShortcut inside their handler. The field is always written before the event is raised,
 * so listeners see the value just picked.
 */
namespace MessageSender
{
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Hosted like any WinForms control. The host subscribes to SmileySelected and reads
    /// SelectedShortcut when the event fires; nothing else is public.
    /// </summary>
    public class SmileyControl : XtraUserControl
    {
        /// <summary>
        /// Component container that Dispose releases only when it is non-null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The number in a button's field name gives neither its place in the grid nor its table
        /// index. The Click hookup in InitializeControls decides both: for example, sButton3 feeds
        /// index 0 and sButton15 feeds index 17.
        /// </summary>
        private SimpleButton sButton1;
        /// <summary>
        /// Borderless panel that fills the control and parents every button, so the buttons follow
        /// its size and position.
        /// </summary>
        private PanelControl panel;
        private SimpleButton sButton10;
        private SimpleButton sButton11;
        private SimpleButton sButton12;
        private SimpleButton sButton13;
        private SimpleButton sButton14;
        private SimpleButton sButton15;
        private SimpleButton sButton16;
        private SimpleButton sButton17;
        private SimpleButton sButton18;
        private SimpleButton sButton2;
        private SimpleButton sButton3;
        private SimpleButton sButton4;
        private SimpleButton sButton5;
        private SimpleButton sButton6;
        private SimpleButton sButton7;
        private SimpleButton sButton8;
        private SimpleButton sButton9;
        /// <summary>
        /// Backing delegate for the SmileySelected event. It is null while nobody is subscribed,
        /// which is why OnSmileySelected checks it before invoking.
        /// </summary>
        private MethodInvoker smileySelected;
        /// <summary>
        /// Shortcut table read by position, from index 0 to 17, by the click handlers, in the same
        /// order as SmileyKind. Position matters, not the kind stored in the entry: S1_Click reads
        /// index 0 and S18_Click reads index 17, so inserting or reordering entries changes what
        /// every later button reports. Entries 11 and 12 are built with an empty literal, so the
        /// buttons that read them report an empty shortcut.
        /// </summary>
        private ShortcutEntry[] smilies = new ShortcutEntry[] { new ShortcutEntry(SmileyKind.Smiley0, StringHelper.DecodeBase64String("OgApAA==")), new ShortcutEntry(SmileyKind.Smiley1, StringHelper.DecodeBase64String("OgAoAA==")), new ShortcutEntry(SmileyKind.Smiley2, StringHelper.DecodeBase64String("OgBEAA==")), new ShortcutEntry(SmileyKind.Smiley3, StringHelper.DecodeBase64String("OAAtACkA")), new ShortcutEntry(SmileyKind.Smiley4, StringHelper.DecodeBase64String("OgBPAA==")), new ShortcutEntry(SmileyKind.Smiley5, StringHelper.DecodeBase64String("OwApAA==")), new ShortcutEntry(SmileyKind.Smiley6, StringHelper.DecodeBase64String("OwAoAA==")), new ShortcutEntry(SmileyKind.Smiley7, StringHelper.DecodeBase64String("OgB8AA==")), new ShortcutEntry(SmileyKind.Smiley8, StringHelper.DecodeBase64String("OgAqAA==")), new ShortcutEntry(SmileyKind.Smiley9, StringHelper.DecodeBase64String("OgBQAA==")), new ShortcutEntry(SmileyKind.Smiley10, StringHelper.DecodeBase64String("OgBeACkA")), new ShortcutEntry(SmileyKind.Smiley11, ""), new ShortcutEntry(SmileyKind.Smiley12, ""), new ShortcutEntry(SmileyKind.Smiley13, StringHelper.DecodeBase64String("XQA6ACkA")), new ShortcutEntry(SmileyKind.Smiley14, StringHelper.DecodeBase64String("OgBAAA==")), new ShortcutEntry(SmileyKind.Smiley15, StringHelper.DecodeBase64String("OgBTAA==")), new ShortcutEntry(SmileyKind.Smiley16, StringHelper.DecodeBase64String("OAAtAHwA")), new ShortcutEntry(SmileyKind.Smiley17, StringHelper.DecodeBase64String("OgB4AA==")) };
        /// <summary>
        /// Built from the same encoded literal as entry 0. Before any click, SelectedShortcut
        /// therefore equals the first button's shortcut rather than null.
        /// </summary>
        private string selectedShortcut = StringHelper.DecodeBase64String("OgApAA==");

        /// <summary>
        /// All handlers are attached during construction, so SmileySelected can be subscribed and
        /// SelectedShortcut read at any time after the constructor returns.
        /// </summary>
        public SmileyControl()
        {
            this.InitializeControls();
        }

        /// <summary>
        /// Standard dispose pattern. When disposing is true, it releases the component container if
        /// there is one. In every case it then lets the base class run, which disposes the panel
        /// and its buttons as child controls. On a finalizer call (disposing false), only the base
        /// part runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Runs last and unconditionally, so the base class releases the handle and child
            // controls even when there is no container.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid in code. Each button is 30 by 27 pixels. Columns start at x = 6, 42, 78,
        /// 114, 150, 186 (a step of 36, leaving a 6 pixel gap), and rows start at y = 4, 37, 69.
        /// The button at row r and column c reads smilies[r * 6 + c]. For example, sButton1 at
        /// (114, 37) is row 1, column 3 and is wired to S10_Click, which reads index 1 * 6 + 3 = 9.
        /// </summary>
        private void InitializeControls()
        {
            // Resource manager for this type. It supplies only the picture of sButton1; every
            // other picture comes from the Properties.Resources accessors.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SmileyControl));
            this.panel = new PanelControl();
            this.sButton15 = new SimpleButton();
            this.sButton9 = new SimpleButton();
            this.sButton8 = new SimpleButton();
            this.sButton14 = new SimpleButton();
            this.sButton10 = new SimpleButton();
            this.sButton5 = new SimpleButton();
            this.sButton11 = new SimpleButton();
            this.sButton1 = new SimpleButton();
            this.sButton12 = new SimpleButton();
            this.sButton4 = new SimpleButton();
            this.sButton13 = new SimpleButton();
            this.sButton6 = new SimpleButton();
            this.sButton2 = new SimpleButton();
            this.sButton17 = new SimpleButton();
            this.sButton16 = new SimpleButton();
            this.sButton7 = new SimpleButton();
            this.sButton18 = new SimpleButton();
            this.sButton3 = new SimpleButton();
            ((ISupportInitialize) this.panel).BeginInit();
            this.panel.SuspendLayout();
            base.SuspendLayout();
            // With no border, the full 220 by 100 area is free for buttons. The rightmost column
            // ends at 186 + 30 = 216 and the bottom row at 69 + 27 = 96, so the grid fits with a
            // small margin.
            this.panel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel.Controls.Add(this.sButton15);
            this.panel.Controls.Add(this.sButton9);
            this.panel.Controls.Add(this.sButton8);
            this.panel.Controls.Add(this.sButton14);
            this.panel.Controls.Add(this.sButton10);
            this.panel.Controls.Add(this.sButton5);
            this.panel.Controls.Add(this.sButton11);
            this.panel.Controls.Add(this.sButton1);
            this.panel.Controls.Add(this.sButton12);
            this.panel.Controls.Add(this.sButton4);
            this.panel.Controls.Add(this.sButton13);
            this.panel.Controls.Add(this.sButton6);
            this.panel.Controls.Add(this.sButton2);
            this.panel.Controls.Add(this.sButton17);
            this.panel.Controls.Add(this.sButton16);
            this.panel.Controls.Add(this.sButton7);
            this.panel.Controls.Add(this.sButton18);
            this.panel.Controls.Add(this.sButton3);
            // Fill docking makes the panel track the control's size. The explicit location and
            // size below only describe the starting layout.
            this.panel.Dock = DockStyle.Fill;
            this.panel.Location = new Point(0, 0);
            this.panel.Name = "";
            this.panel.Size = new Size(220, 100);
            this.panel.TabIndex = 1;
            // Top and Right anchoring keeps each button at a fixed distance from the panel's top
            // and right edges, so widening the control slides the whole grid right instead of
            // stretching it. All eighteen buttons repeat this anchoring and the appearance
            // settings that follow.
            this.sButton15.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // The transparent back colour only takes effect because UseBackColor is set to true on
            // the next line. DevExpress ignores an appearance value while its matching Use flag is
            // false.
            this.sButton15.Appearance.BackColor = Color.Transparent;
            this.sButton15.Appearance.Options.UseBackColor = true;
            this.sButton15.BackgroundImageLayout = ImageLayout.Center;
            // UltraFlat borders together with centred background and image layout leave mainly the
            // picture visible on each button.
            this.sButton15.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            // Picture numbers follow the table index: the picture named SmileyN sits on the button
            // whose handler reads smilies[N]. Here that is 17, through S18_Click.
            this.sButton15.Image = MessageSender.Properties.Resources.Smiley17();
            this.sButton15.ImageAlignment = HorzAlignment.Center;
            this.sButton15.Location = new Point(186, 69);
            this.sButton15.LookAndFeel.Style = LookAndFeelStyle.Flat;
            // This must be false for the Flat style on the line before to apply. While it is true,
            // the button follows the application-wide look and feel instead.
            this.sButton15.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sButton15.Name = StringHelper.DecodeBase64String("XwB1AGkATABpAHAAcwBTAGUAYQBsAGUAZABGAGEAYwBlAEIAdABuAA==");
            this.sButton15.Size = new Size(30, 27);
            // Tab order runs row by row: TabIndex is the table index plus 2. Here that is 17 + 2 =
            // 19, and the panel itself takes 1.
            this.sButton15.TabIndex = 19;
            this.sButton15.ToolTip = StringHelper.DecodeBase64String("RABvAG4AJwB0ACAAdABlAGwAbAAgAGEAbgB5AGIAbwBkAHkAIAAgADoAeAA=");
            // Each button has a handler of its own. The handler, not the button's field name or
            // position in this method, decides which smilies entry is picked.
            this.sButton15.Click += new EventHandler(this.S18_Click);
            this.sButton9.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sButton9.Appearance.BackColor = Color.Transparent;
            this.sButton9.Appearance.Options.UseBackColor = true;
            this.sButton9.BackgroundImageLayout = ImageLayout.Center;
            this.sButton9.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.sButton9.Image = MessageSender.Properties.Resources.Smiley11();
            this.sButton9.ImageAlignment = HorzAlignment.Center;
            // Rightmost column of the middle row, so row 1, column 5, which is table index 1 * 6 +
            // 5 = 11.
            this.sButton9.Location = new Point(186, 37);
            this.sButton9.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.sButton9.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sButton9.Name = "///";
            this.sButton9.Size = new Size(30, 27);
            this.sButton9.TabIndex = 13;
            this.sButton9.ToolTip = StringHelper.DecodeBase64String("UwBsAGUAZQBwAHkAIABzAG0AaQBsAGUAIAB8AC0AKQA=");
            // S12_Click reads entry 11, whose shortcut is empty, so this button sets
            // SelectedShortcut to an empty string before raising the event.
            this.sButton9.Click += new EventHandler(this.S12_Click);
            this.sButton8.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sButton8.Appearance.BackColor = Color.Transparent;
            this.sButton8.Appearance.Options.UseBackColor = true;
            this.sButton8.BackgroundImageLayout = ImageLayout.Center;
            this.sButton8.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.sButton8.Image = MessageSender.Properties.Resources.Smiley5();
            this.sButton8.ImageAlignment = HorzAlignment.Center;
            this.sButton8.Location = new Point(186, 4);
            this.sButton8.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.sButton8.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sButton8.Name = "嶓ﺻ";
            this.sButton8.Size = new Size(30, 27);
            this.sButton8.TabIndex = 7;
            this.sButton8.ToolTip = StringHelper.DecodeBase64String("VwBpAG4AawBpAG4AZwAgAHMAbQBpAGwAZQAgADsAKQA=");
            // Top-right button: row 0, column 5, so S6_Click reads index 5, and its TabIndex is 5
            // + 2 = 7.
            this.sButton8.Click += new EventHandler(this.S6_Click);
            this.sButton14.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sButton14.Appearance.BackColor = Color.Transparent;
            this.sButton14.Appearance.Options.UseBackColor = true;
            this.sButton14.BackgroundImageLayout = ImageLayout.Center;
            this.sButton14.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.sButton14.Image = MessageSender.Properties.Resources.Smiley16();
            this.sButton14.ImageAlignment = HorzAlignment.Center;
            this.sButton14.Location = new Point(150, 69);
            this.sButton14.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.sButton14.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sButton14.Name = "硚쿫";
            this.sButton14.Size = new Size(30, 27);
            this.sButton14.TabIndex = 18;
            this.sButton14.ToolTip = StringHelper.DecodeBase64String("TgBlAHIAZAAgAHMAbQBpAGwAZQAgADgALQB8AA==");
            this.sButton14.Click += new EventHandler(this.S17_Click);
            this.sButton10.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sButton10.Appearance.BackColor = Color.Transparent;
            this.sButton10.Appearance.Options.UseBackColor = true;
            this.sButton10.BackgroundImageLayout = ImageLayout.Center;
            this.sButton10.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.sButton10.Image = MessageSender.Properties.Resources.Smiley10();
            this.sButton10.ImageAlignment = HorzAlignment.Center;
            this.sButton10.Location = new Point(150, 37);
            this.sButton10.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.sButton10.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sButton10.Name = "E";
            this.sButton10.Size = new Size(30, 27);
            this.sButton10.TabIndex = 12;
            this.sButton10.ToolTip = StringHelper.DecodeBase64String("VwBvAG4AZABlAHIAaQBuAGcAIABzAG0AaQBsAGUAIAA6AF4AKQA=");
            this.sButton10.Click += new EventHandler(this.S11_Click);
            this.sButton5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sButton5.Appearance.BackColor = Color.Transparent;
            this.sButton5.Appearance.Options.UseBackColor = true;
            this.sButton5.BackgroundImageLayout = ImageLayout.Center;
            this.sButton5.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.sButton5.Image = MessageSender.Properties.Resources.Smiley4();
            this.sButton5.ImageAlignment = HorzAlignment.Center;
            this.sButton5.Location = new Point(150, 4);
            this.sButton5.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.sButton5.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sButton5.Name = ":D";
            this.sButton5.Size = new Size(30, 27);
            this.sButton5.TabIndex = 6;
            this.sButton5.ToolTip = StringHelper.DecodeBase64String("UwB1AHIAcAByAGkAcwBlAGQAIABzAG0AaQBsAGUAIAA6AE8A");
            this.sButton5.Click += new EventHandler(this.S5_Click);
            this.sButton11.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sButton11.Appearance.BackColor = Color.Transparent;
            this.sButton11.Appearance.Options.UseBackColor = true;
            this.sButton11.BackgroundImageLayout = ImageLayout.Center;
            this.sButton11.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.sButton11.Image = MessageSender.Properties.Resources.Smiley15();
            this.sButton11.ImageAlignment = HorzAlignment.Center;
            this.sButton11.Location = new Point(114, 69);
            this.sButton11.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.sButton11.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sButton11.Name = "घYﳞ";
            this.sButton11.Size = new Size(30, 27);
            this.sButton11.TabIndex = 17;
            this.sButton11.ToolTip = StringHelper.DecodeBase64String("VwBvAHIAcgBpAGUAZAAgAHMAbQBpAGwAZQAgADoAUwA=");
            this.sButton11.Click += new EventHandler(this.S16_Click);
            this.sButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sButton1.Appearance.BackColor = Color.Transparent;
            this.sButton1.Appearance.Options.UseBackColor = true;
            this.sButton1.BackgroundImageLayout = ImageLayout.Center;
            this.sButton1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            // The only picture loaded through the resource manager rather than an accessor. The
            // cast to Image throws InvalidCastException if the stored object has another type.
            this.sButton1.Image = (Image) resources.GetObject(StringHelper.DecodeBase64String(""));
            this.sButton1.ImageAlignment = HorzAlignment.Center;
            this.sButton1.Location = new Point(114, 37);
            this.sButton1.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.sButton1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sButton1.Name = "";
            this.sButton1.Size = new Size(30, 27);
            this.sButton1.TabIndex = 11;
            this.sButton1.ToolTip = StringHelper.DecodeBase64String("UwBtAGkAbABlACAAdwBpAHQAaAAgAHQAbwBuAGcAdQBlACAAbwB1AHQAIAA6AFAA");
            // S10_Click reads index 9, matching this button's place at row 1, column 3.
            this.sButton1.Click += new EventHandler(this.S10_Click);
            this.sButton12.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sButton12.Appearance.BackColor = Color.Transparent;
            this.sButton12.Appearance.Options.UseBackColor = true;
            this.sButton12.BackgroundImageLayout = ImageLayout.Center;
            this.sButton12.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.sButton12.Image = MessageSender.Properties.Resources.Smiley14();
            this.sButton12.ImageAlignment = HorzAlignment.Center;
            this.sButton12.Location = new Point(78, 69);
            this.sButton12.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.sButton12.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sButton12.Name = "᧔là눤㼋";
            this.sButton12.Size = new Size(30, 27);
            this.sButton12.TabIndex = 16;
            this.sButton12.ToolTip = "ﴏ셫ﶖ茐뜭ᨴ㌿ﱙ彳Ꜿ筀♀槀ꭀତम";
            this.sButton12.Click += new EventHandler(this.S15_Click);
            this.sButton4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sButton4.Appearance.BackColor = Color.Transparent;
            this.sButton4.Appearance.Options.UseBackColor = true;
            this.sButton4.BackgroundImageLayout = ImageLayout.Center;
            this.sButton4.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.sButton4.Image = MessageSender.Properties.Resources.Smiley8();
            this.sButton4.ImageAlignment = HorzAlignment.Center;
            this.sButton4.Location = new Point(78, 37);
            this.sButton4.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.sButton4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sButton4.Name = "﹍ﲃ☏";
            this.sButton4.Size = new Size(30, 27);
            this.sButton4.TabIndex = 10;
            this.sButton4.ToolTip = "盞ꈕ③弨缰뉒떟䉀≽䁀ﴏ셫ﶖ肸ﲦ뉱ॗ쉂";
            this.sButton4.Click += new EventHandler(this.S9_Click);
            this.sButton13.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sButton13.Appearance.BackColor = Color.Transparent;
            this.sButton13.Appearance.Options.UseBackColor = true;
            this.sButton13.BackgroundImageLayout = ImageLayout.Center;
            this.sButton13.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.sButton13.Image = MessageSender.Properties.Resources.Smiley13();
            this.sButton13.ImageAlignment = HorzAlignment.Center;
            this.sButton13.Location = new Point(42, 69);
            this.sButton13.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.sButton13.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sButton13.Name = "";
            this.sButton13.Size = new Size(30, 27);
            this.sButton13.TabIndex = 15;
            this.sButton13.ToolTip = StringHelper.DecodeBase64String("RQB2AGkAbAAgAHMAbQBpAGwAZQAgAF0AOgApAA==");
            this.sButton13.Click += new EventHandler(this.S14_Click);
            this.sButton6.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sButton6.Appearance.BackColor = Color.Transparent;
            this.sButton6.Appearance.Options.UseBackColor = true;
            this.sButton6.BackgroundImageLayout = ImageLayout.Center;
            this.sButton6.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.sButton6.Image = MessageSender.Properties.Resources.Smiley12();
            this.sButton6.ImageAlignment = HorzAlignment.Center;
            this.sButton6.Location = new Point(6, 69);
            this.sButton6.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.sButton6.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sButton6.Name = ";)";
            this.sButton6.Size = new Size(30, 27);
            this.sButton6.TabIndex = 14;
            this.sButton6.ToolTip = "聀즳︒︑";
            // S13_Click reads entry 12, the second entry built with an empty shortcut. This button
            // also reports an empty SelectedShortcut.
            this.sButton6.Click += new EventHandler(this.S13_Click);
            this.sButton2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sButton2.Appearance.BackColor = Color.Transparent;
            this.sButton2.Appearance.Options.UseBackColor = true;
            this.sButton2.BackgroundImageLayout = ImageLayout.Center;
            this.sButton2.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.sButton2.Image = MessageSender.Properties.Resources.Smiley7();
            this.sButton2.ImageAlignment = HorzAlignment.Center;
            this.sButton2.Location = new Point(42, 37);
            this.sButton2.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.sButton2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sButton2.Name = ":O";
            this.sButton2.Size = new Size(30, 27);
            this.sButton2.TabIndex = 9;
            this.sButton2.ToolTip = "ｉꠜัÒᓳレ";
            this.sButton2.Click += new EventHandler(this.S8_Click);
            this.sButton17.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sButton17.Appearance.BackColor = Color.Transparent;
            this.sButton17.Appearance.Options.UseBackColor = true;
            this.sButton17.BackgroundImageLayout = ImageLayout.Center;
            this.sButton17.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.sButton17.Image = MessageSender.Properties.Resources.Smiley6();
            this.sButton17.ImageAlignment = HorzAlignment.Center;
            this.sButton17.Location = new Point(6, 37);
            this.sButton17.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.sButton17.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sButton17.Name = "/ =:~";
            this.sButton17.Size = new Size(30, 27);
            this.sButton17.TabIndex = 8;
            this.sButton17.ToolTip = "Elel |-)";
            this.sButton17.Click += new EventHandler(this.S7_Click);
            this.sButton16.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sButton16.Appearance.BackColor = Color.Transparent;
            this.sButton16.Appearance.Options.UseBackColor = true;
            this.sButton16.BackgroundImageLayout = ImageLayout.Center;
            this.sButton16.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.sButton16.Image = MessageSender.Properties.Resources.Smiley3();
            this.sButton16.ImageAlignment = HorzAlignment.Center;
            this.sButton16.Location = new Point(114, 4);
            this.sButton16.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.sButton16.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sButton16.Name = "ᶳc㗌䂚Ղৃ፭œಙ૴ৣ࿤쁖삻";
            this.sButton16.Size = new Size(30, 27);
            this.sButton16.TabIndex = 5;
            this.sButton16.ToolTip = "ᶳc㗌䂚Ղৃ፭œಙ૴ৣ࿩쩅쩂쩂쩀쩀쩀侉↋ᇸý■ꈀ톀芟拶ᓤ";
            this.sButton16.Click += new EventHandler(this.S4_Click);
            this.sButton7.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sButton7.Appearance.BackColor = Color.Transparent;
            this.sButton7.Appearance.Options.UseBackColor = true;
            this.sButton7.BackgroundImageLayout = ImageLayout.Center;
            this.sButton7.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.sButton7.Image = MessageSender.Properties.Resources.Smiley2();
            this.sButton7.ImageAlignment = HorzAlignment.Center;
            this.sButton7.Location = new Point(78, 4);
            this.sButton7.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.sButton7.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sButton7.Name = "";
            this.sButton7.Size = new Size(30, 27);
            this.sButton7.TabIndex = 4;
            this.sButton7.ToolTip = "Ὄ),(";
            this.sButton7.Click += new EventHandler(this.S3_Click);
            this.sButton18.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sButton18.Appearance.BackColor = Color.Transparent;
            this.sButton18.Appearance.Options.UseBackColor = true;
            this.sButton18.BackgroundImageLayout = ImageLayout.Center;
            this.sButton18.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.sButton18.Image = MessageSender.Properties.Resources.Smiley1();
            this.sButton18.ImageAlignment = HorzAlignment.Center;
            this.sButton18.Location = new Point(42, 4);
            this.sButton18.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.sButton18.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sButton18.Name = "";
            this.sButton18.Size = new Size(30, 27);
            this.sButton18.TabIndex = 3;
            this.sButton18.ToolTip = "ᤀ羿㔿䰾袗ᤀ満";
            this.sButton18.Click += new EventHandler(this.S2_Click);
            this.sButton3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sButton3.Appearance.BackColor = Color.Transparent;
            this.sButton3.Appearance.Options.UseBackColor = true;
            this.sButton3.BackgroundImageLayout = ImageLayout.Center;
            this.sButton3.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.sButton3.Image = MessageSender.Properties.Resources.Smiley0();
            this.sButton3.ImageAlignment = HorzAlignment.Center;
            this.sButton3.Location = new Point(6, 4);
            this.sButton3.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.sButton3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sButton3.Name = ":#";
            this.sButton3.Size = new Size(30, 27);
            this.sButton3.TabIndex = 2;
            this.sButton3.ToolTip = "면偑懀";
            // Top-left button: TabIndex 2, handler S1_Click, entry 0. Its shortcut is the same
            // value selectedShortcut starts with.
            this.sButton3.Click += new EventHandler(this.S1_Click);
            // Records the design-time font cell of 6 by 13. With Font scaling, a larger system
            // font scales the control and its fixed pixel positions together, so the grid keeps
            // its shape.
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            // The panel is the control's only direct child; every button reaches the control
            // through it.
            base.Controls.Add(this.panel);
            base.Name = StringHelper.DecodeBase64String("UwBtAGkAbABlAHkAQwBvAG4AdAByAG8AbAA=");
            // Same 220 by 100 as the panel, so the docked panel needs no resize on its first
            // layout.
            this.Size = new Size(220, 100);
            ((ISupportInitialize) this.panel).EndInit();
            this.panel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Raises SmileySelected with no arguments. Copying the delegate into a local first means
        /// the null check and the call use the same instance, so a handler removed between the two
        /// steps cannot turn the call into a NullReferenceException. With no subscribers, nothing
        /// happens.
        /// </summary>
        private void OnSmileySelected()
        {
            MethodInvoker smileySelected = this.smileySelected;
            if (smileySelected != null)
            {
                // Runs the subscribed handlers in the order they were added, on the calling
                // thread, which for a click is the UI thread. An exception in one handler skips
                // the rest and propagates out of the button's Click.
                smileySelected.Invoke();
            }
        }

        /// <summary>
        /// Each handler name carries a number one higher than the index it reads: S1 reads 0 and
        /// S10 reads 9. The handlers differ only in that index.
        /// </summary>
        private void S1_Click(object sender, EventArgs e)
        {
            // The write must come before OnSmileySelected, because listeners read SelectedShortcut
            // inside their handlers.
            this.selectedShortcut = this.smilies[0].GetShortcut();
            this.OnSmileySelected();
        }

        private void S10_Click(object sender, EventArgs e)
        {
            this.selectedShortcut = this.smilies[9].GetShortcut();
            this.OnSmileySelected();
        }

        private void S11_Click(object sender, EventArgs e)
        {
            this.selectedShortcut = this.smilies[10].GetShortcut();
            this.OnSmileySelected();
        }

        /// <summary>
        /// Entry 11 was built with an empty literal, so listeners read an empty SelectedShortcut
        /// after this click.
        /// </summary>
        private void S12_Click(object sender, EventArgs e)
        {
            this.selectedShortcut = this.smilies[11].GetShortcut();
            this.OnSmileySelected();
        }

        /// <summary>
        /// Entry 12 was also built with an empty literal, so listeners read an empty
        /// SelectedShortcut here too.
        /// </summary>
        private void S13_Click(object sender, EventArgs e)
        {
            this.selectedShortcut = this.smilies[12].GetShortcut();
            this.OnSmileySelected();
        }

        /// <summary>
        /// Reads entry 13, the second button of the bottom row (row 2, column 1, so 2 * 6 + 1).
        /// </summary>
        private void S14_Click(object sender, EventArgs e)
        {
            this.selectedShortcut = this.smilies[13].GetShortcut();
            this.OnSmileySelected();
        }

        private void S15_Click(object sender, EventArgs e)
        {
            this.selectedShortcut = this.smilies[14].GetShortcut();
            this.OnSmileySelected();
        }

        private void S16_Click(object sender, EventArgs e)
        {
            this.selectedShortcut = this.smilies[15].GetShortcut();
            this.OnSmileySelected();
        }

        private void S17_Click(object sender, EventArgs e)
        {
            this.selectedShortcut = this.smilies[16].GetShortcut();
            this.OnSmileySelected();
        }

        /// <summary>
        /// Reads the last index, 17. A handler pointing past the end of smilies would throw
        /// IndexOutOfRangeException, so any new button needs a new table entry as well.
        /// </summary>
        private void S18_Click(object sender, EventArgs e)
        {
            this.selectedShortcut = this.smilies[17].GetShortcut();
            this.OnSmileySelected();
        }

        /// <summary>
        /// Reads entry 1, the top row's second button at x = 42.
        /// </summary>
        private void S2_Click(object sender, EventArgs e)
        {
            this.selectedShortcut = this.smilies[1].GetShortcut();
            this.OnSmileySelected();
        }

        private void S3_Click(object sender, EventArgs e)
        {
            this.selectedShortcut = this.smilies[2].GetShortcut();
            this.OnSmileySelected();
        }

        /// <summary>
        /// Reads entry 3, the top row's fourth button at x = 114; its TabIndex is 3 + 2 = 5.
        /// </summary>
        private void S4_Click(object sender, EventArgs e)
        {
            this.selectedShortcut = this.smilies[3].GetShortcut();
            this.OnSmileySelected();
        }

        private void S5_Click(object sender, EventArgs e)
        {
            this.selectedShortcut = this.smilies[4].GetShortcut();
            this.OnSmileySelected();
        }

        private void S6_Click(object sender, EventArgs e)
        {
            this.selectedShortcut = this.smilies[5].GetShortcut();
            this.OnSmileySelected();
        }

        /// <summary>
        /// Reads entry 6, the first button of the middle row (row 1, column 0, so 1 * 6 + 0).
        /// </summary>
        private void S7_Click(object sender, EventArgs e)
        {
            this.selectedShortcut = this.smilies[6].GetShortcut();
            this.OnSmileySelected();
        }

        private void S8_Click(object sender, EventArgs e)
        {
            this.selectedShortcut = this.smilies[7].GetShortcut();
            this.OnSmileySelected();
        }

        private void S9_Click(object sender, EventArgs e)
        {
            this.selectedShortcut = this.smilies[8].GetShortcut();
            this.OnSmileySelected();
        }

        /// <summary>
        /// Returns the shortcut of the last button clicked, or the entry-0 shortcut before any
        /// click. It is not reset after the event, so reading it later still gives the last choice.
        /// </summary>
        public string SelectedShortcut =>
            this.selectedShortcut;

        /// <summary>
        /// Custom accessors combine handlers into, and remove them from, the private delegate.
        /// Adding the same handler twice makes it run twice per click. Removing a handler that was
        /// never added leaves the list unchanged.
        /// </summary>
        public event MethodInvoker SmileySelected
        {
            add
            {
                this.smileySelected += value;
            }
            remove
            {
                this.smileySelected -= value;
            }
        }

        /// <summary>
        /// Eighteen kinds, implicitly numbered 0 to 17 in declaration order, matching the positions
        /// of the entries in smilies.
        /// </summary>
        private enum SmileyKind
        {
            Smiley0,
            Smiley1,
            Smiley2,
            Smiley3,
            Smiley4,
            Smiley5,
            Smiley6,
            Smiley7,
            Smiley8,
            Smiley9,
            Smiley10,
            Smiley11,
            Smiley12,
            Smiley13,
            Smiley14,
            Smiley15,
            Smiley16,
            Smiley17
        }

        /// <summary>
        /// Pairs a kind with its text shortcut. Being a struct, each array slot holds its own copy
        /// of both fields.
        /// </summary>
        private struct ShortcutEntry
        {
            private SmileyKind type;
            /// <summary>
            /// Text handed to callers through GetShortcut; for two entries it is empty.
            /// </summary>
            private string shortcut;
            public ShortcutEntry(SmileyKind type, string shortcut)
            {
                this.type = type;
                this.shortcut = shortcut;
            }

            /// <summary>
            /// Returns the stored text as is, with no lookup by kind.
            /// </summary>
            public string GetShortcut() =>
                this.shortcut;
        }
    }
}
