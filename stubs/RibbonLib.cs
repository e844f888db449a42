// Stand-in for the Windows Ribbon framework (RibbonLib), which needs Windows: only the members
// that MediaStorm calls. The ribbon is a strip of buttons across the top of the form, one for
// each command, labelled from the program's ribbon markup (RibbonMarkup.xml).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using RibbonLib.Controls;
using RibbonLib.Interop;

namespace RibbonLib
{
    public interface IRibbonForm
    {
        IntPtr WindowHandle { get; }
        void RibbonHeightUpdated(int newHeight);
    }

    public class Ribbon
    {
        private FlowLayoutPanel strip;
        private readonly Dictionary<uint, string> labels = new Dictionary<uint, string>();

        /// <summary>
        /// Reads the markup embedded in the form's assembly and puts the strip on the form.
        /// </summary>
        public void InitFramework(IRibbonForm form)
        {
            Control window = Control.FromHandle(form.WindowHandle);
            XmlDocument markup = new XmlDocument();
            markup.Load(window.GetType().Assembly.GetManifestResourceStream("RibbonMarkup.xml"));
            foreach (XmlElement command in markup.GetElementsByTagName("Command"))
                labels[uint.Parse(command.GetAttribute("Id"))] = command.GetAttribute("LabelTitle");

            strip = new FlowLayoutPanel();
            strip.Dock = DockStyle.Top;
            strip.Height = 64;
            strip.BackColor = SystemColors.Control;
            window.Controls.Add(strip);
            form.RibbonHeightUpdated(strip.Height);
        }

        public void DestroyFramework()
        {
            strip.Parent.Controls.Remove(strip);
            strip.Dispose();
        }

        internal Button AddButton(uint commandId)
        {
            Button button = new Button();
            button.Text = labels[commandId];
            button.AutoSize = true;
            strip.Controls.Add(button);
            return button;
        }
    }
}

namespace RibbonLib.Interop
{
    public class PropertyKeyRef
    {
    }

    public class PropVariantRef
    {
    }

    public interface IUISimplePropertySet
    {
    }
}

namespace RibbonLib.Controls
{
    public delegate void ExecuteEventHandler(PropertyKeyRef key, PropVariantRef currentValue, IUISimplePropertySet commandExecutionProperties);

    public class RibbonButton
    {
        public event ExecuteEventHandler OnExecute;

        /// <summary>
        /// A press on the command's button raises OnExecute.
        /// </summary>
        public RibbonButton(Ribbon ribbon, uint commandId)
        {
            ribbon.AddButton(commandId).Click += (sender, e) => OnExecute?.Invoke(null, null, null);
        }
    }
}
