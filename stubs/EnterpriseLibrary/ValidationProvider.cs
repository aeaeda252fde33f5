// Stand-in for Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms (Enterprise
// Library Validation Application Block, WinForms integration; no registry serves it): the
// ValidationProvider that ties controls to properties of the type named in SourceTypeName. When a
// bound control is validated, its text is converted to the property's type and checked against the
// property's validator attributes of the rule set RulesetName; the message templates of the failed
// ones are shown through ErrorProvider, and cleared when the value passes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms
{
    [ProvideProperty("SourcePropertyName", typeof(Control))]
    public class ValidationProvider : Component, IExtenderProvider
    {
        private readonly Dictionary<Control, string> _Wlasciwosci = new Dictionary<Control, string>();
        private string _RulesetName = "";

        public ErrorProvider ErrorProvider { get; set; }

        public string RulesetName
        {
            get { return _RulesetName; }
            set { _RulesetName = value ?? ""; }
        }

        /// <summary>
        /// Assembly-qualified name of the type whose properties the controls edit.
        /// </summary>
        public string SourceTypeName { get; set; }

        public bool CanExtend(object extendee)
        {
            return extendee is Control;
        }

        public string GetSourcePropertyName(Control control)
        {
            string nazwa;
            return _Wlasciwosci.TryGetValue(control, out nazwa) ? nazwa : null;
        }

        /// <summary>
        /// Binds the control to the property; null or "" unbinds it.
        /// </summary>
        public void SetSourcePropertyName(Control control, string propertyName)
        {
            control.Validating -= Sprawdz;
            _Wlasciwosci.Remove(control);
            if (!string.IsNullOrEmpty(propertyName))
            {
                _Wlasciwosci[control] = propertyName;
                control.Validating += Sprawdz;
            }
        }

        /// <summary>
        /// Checks the control's current text now and shows or clears its error; true when it passes.
        /// </summary>
        public bool PerformValidation(Control control)
        {
            string nazwa;
            if (!_Wlasciwosci.TryGetValue(control, out nazwa) || string.IsNullOrEmpty(SourceTypeName))
                return true;
            PropertyInfo wlasciwosc = Type.GetType(SourceTypeName, true).GetProperty(nazwa, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            var bledy = new List<string>();
            object wartosc = null;
            try
            {
                wartosc = TypeDescriptor.GetConverter(wlasciwosc.PropertyType).ConvertFromString(control.Text);
            }
            catch (Exception e)
            {
                bledy.Add((e.InnerException ?? e).Message);
            }
            if (bledy.Count == 0)
            {
                bledy.AddRange(wlasciwosc.GetCustomAttributes(typeof(ValidatorAttribute), true)
                    .Cast<ValidatorAttribute>()
                    .Where(v => v.Ruleset == RulesetName && !v.Validate(wartosc))
                    .Select(v => v.MessageTemplate));
            }
            if (ErrorProvider != null)
            {
                ErrorProvider.SetError(control, string.Join(Environment.NewLine, bledy));
            }
            return bledy.Count == 0;
        }

        private void Sprawdz(object sender, CancelEventArgs e)
        {
            PerformValidation((Control)sender);
        }
    }
}
