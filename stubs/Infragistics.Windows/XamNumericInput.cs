// Stands in for the Infragistics XamNumericInput (Infragistics.Controls.Editors) as TrussesPlus uses it
// (MainWindow: numeric editors numPress0-3 and numLen*, Name read in GotFocus, Style set from "Mask..." resources):
// a WPF TextBox whose text edits a numeric Value, shown in Format. Written from our callers.
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Controls.Editors
{
    public class XamNumericInput : TextBox
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double), typeof(XamNumericInput),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((XamNumericInput)d).OnValueChanged()));

        public static readonly DependencyProperty FormatProperty =
            DependencyProperty.Register("Format", typeof(string), typeof(XamNumericInput),
            new PropertyMetadata(null, (d, e) => ((XamNumericInput)d).ShowValue()));

        private bool _typing;

        public XamNumericInput()
        {
            ShowValue();
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>Numeric format string of the shown value, e.g. "F3" (set by the "Mask..." styles).</summary>
        public string Format
        {
            get { return (string)GetValue(FormatProperty); }
            set { SetValue(FormatProperty, value); }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out double value) && value != Value)
            {
                _typing = true;
                Value = value;
                _typing = false;
            }
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            ShowValue();
        }

        private void OnValueChanged()
        {
            if (!_typing) { ShowValue(); }
        }

        private void ShowValue()
        {
            Text = Value.ToString(Format, CultureInfo.CurrentCulture);
        }
    }
}
