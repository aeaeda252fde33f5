// Stand-in for Microsoft.Practices.EnterpriseLibrary.Validation (Enterprise Library Validation
// Application Block; no registry serves it): the validator attributes the code puts on its
// properties. Each really checks a value (Validate); as in the library, a null value fails every
// validator. A validator belongs to the rule set named in Ruleset ("" by default).
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    public enum RangeBoundaryType
    {
        Ignore,
        Inclusive,
        Exclusive
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true)]
    public abstract class ValidatorAttribute : Attribute
    {
        private string _Ruleset = "";

        public string MessageTemplate { get; set; }

        public string Ruleset
        {
            get { return _Ruleset; }
            set { _Ruleset = value ?? ""; }
        }

        /// <summary>
        /// True when the value passes this validator.
        /// </summary>
        public abstract bool Validate(object value);
    }

    public sealed class NotNullValidatorAttribute : ValidatorAttribute
    {
        public override bool Validate(object value)
        {
            return value != null;
        }
    }

    public sealed class StringLengthValidatorAttribute : ValidatorAttribute
    {
        private readonly RangeValidatorAttribute _Zakres;

        /// <summary>
        /// At most upperBound characters.
        /// </summary>
        public StringLengthValidatorAttribute(int upperBound)
        {
            _Zakres = new RangeValidatorAttribute(0, RangeBoundaryType.Ignore, upperBound, RangeBoundaryType.Inclusive);
        }

        /// <summary>
        /// From lowerBound to upperBound characters, both included.
        /// </summary>
        public StringLengthValidatorAttribute(int lowerBound, int upperBound)
        {
            _Zakres = new RangeValidatorAttribute(lowerBound, RangeBoundaryType.Inclusive, upperBound, RangeBoundaryType.Inclusive);
        }

        public override bool Validate(object value)
        {
            var tekst = value as string;
            return tekst != null && _Zakres.Validate(tekst.Length);
        }
    }

    public sealed class RegexValidatorAttribute : ValidatorAttribute
    {
        private readonly Regex _Wzorzec;

        public RegexValidatorAttribute(string pattern)
        {
            _Wzorzec = new Regex(pattern);
        }

        public override bool Validate(object value)
        {
            var tekst = value as string;
            return tekst != null && _Wzorzec.IsMatch(tekst);
        }
    }

    public sealed class RangeValidatorAttribute : ValidatorAttribute
    {
        private readonly Type _Typ;
        private readonly IComparable _Dolna;
        private readonly RangeBoundaryType _DolnaTyp;
        private readonly IComparable _Gorna;
        private readonly RangeBoundaryType _GornaTyp;

        public RangeValidatorAttribute(int lowerBound, RangeBoundaryType lowerBoundType, int upperBound, RangeBoundaryType upperBoundType)
        {
            _Typ = typeof(int);
            _Dolna = lowerBound;
            _DolnaTyp = lowerBoundType;
            _Gorna = upperBound;
            _GornaTyp = upperBoundType;
        }

        /// <summary>
        /// Bounds given as text in the invariant culture and converted to boundsType, e.g. "0.5" for decimal.
        /// </summary>
        public RangeValidatorAttribute(Type boundsType, string lowerBound, RangeBoundaryType lowerBoundType, string upperBound, RangeBoundaryType upperBoundType)
        {
            _Typ = boundsType;
            _Dolna = (IComparable)Convert.ChangeType(lowerBound, boundsType, CultureInfo.InvariantCulture);
            _DolnaTyp = lowerBoundType;
            _Gorna = (IComparable)Convert.ChangeType(upperBound, boundsType, CultureInfo.InvariantCulture);
            _GornaTyp = upperBoundType;
        }

        public override bool Validate(object value)
        {
            if (value == null)
                return false;
            var wartosc = (IComparable)Convert.ChangeType(value, _Typ, CultureInfo.InvariantCulture);
            return WGranicy(wartosc.CompareTo(_Dolna), _DolnaTyp) && WGranicy(-wartosc.CompareTo(_Gorna), _GornaTyp);
        }

        /// <summary>
        /// roznica: above zero when the value lies on the allowed side of the bound.
        /// </summary>
        private static bool WGranicy(int roznica, RangeBoundaryType typ)
        {
            switch (typ)
            {
                case RangeBoundaryType.Inclusive: return roznica >= 0;
                case RangeBoundaryType.Exclusive: return roznica > 0;
                default: return true;
            }
        }
    }
}
