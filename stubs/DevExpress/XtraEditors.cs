// Stand-in for the DevExpress controls the cadastral-book form uses (commercial, not served):
// GroupControl, PanelControl and SimpleButton over the Windows Forms controls, with the
// appearance and image members its designer sets.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }

    public class AppearanceObject
    {
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class SimpleButtonImageOptions
    {
        public Image Image { get; set; }
    }

    /// <summary>A captioned group; AppearanceCaption's font is used when UseFont is set.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

        public void BeginInit() { }

        public void EndInit()
        {
            if (AppearanceCaption.Options.UseFont && AppearanceCaption.Font != null) Font = AppearanceCaption.Font;
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            BorderStyle = BorderStyle.FixedSingle;
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>A button showing ImageOptions.Image left of its text, in Appearance's font when UseFont is set.</summary>
    public class SimpleButton : Button
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();

        protected override void OnCreateControl()
        {
            if (Appearance.Options.UseFont && Appearance.Font != null) Font = Appearance.Font;
            Image = ImageOptions.Image;
            ImageAlign = ContentAlignment.MiddleLeft;
            TextImageRelation = TextImageRelation.ImageBeforeText;
            base.OnCreateControl();
        }
    }
}
