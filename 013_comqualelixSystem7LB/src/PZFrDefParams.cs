using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using com.qualelix.System7.LB;

/// <summary>
/// Informacje: o grupach skrzydeł/ramiaków
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class GrupaSkrzydelParams
{
	private Guid _Identyfikator = new Guid();

	private string _Nazwa;
	// Internacjonalizacja, tłumaczenie
	protected TekstTlumaczony _NazwaTr = new TekstTlumaczony();
	protected string _NazwaTrStr = string.Empty;
	private string _SkrzydloLewe;
	private string _SkrzydloPrawe;

	private int _Odstep;

	private string _Utwierdzenie;

	[System.Xml.Serialization.XmlAttributeAttribute()]
	public Guid Id
	{
		get { return _Identyfikator; }
		set { _Identyfikator = value; }
	}

	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string Nazwa
	{
		get { return _Nazwa; }
		set { _Nazwa = value; }
	}

	#region "NazwaTr"

	[XmlIgnore()]
	public TekstTlumaczony NazwaTr
	{
		get
		{
			if (
				string.IsNullOrEmpty(_NazwaTr.TekstBazowy)
				&& _NazwaTr.Tlumaczenia.Count == 0
			)
			{
				_NazwaTr.TekstBazowy = Nazwa;
			}

			return _NazwaTr;
		}
		set { _NazwaTr = value; }
	}

	[XmlAttribute()]
	public string NazwaTrStr
	{
		get
		{
			_NazwaTrStr = _NazwaTr.DefinicjaXml;
			return _NazwaTrStr;
		}
		set
		{
			if (value != null)
			{
				_NazwaTrStr = value;
				NazwaTr.DefinicjaXml = _NazwaTrStr;
			}
		}
	}
	#endregion

	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string SkrzydloLewe
	{
		get { return _SkrzydloLewe; }
		set { _SkrzydloLewe = value; }
	}

	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string SkrzydloPrawe
	{
		get { return _SkrzydloPrawe; }
		set { _SkrzydloPrawe = value; }
	}

	[System.Xml.Serialization.XmlAttributeAttribute()]
	public int Odstep
	{
		get { return _Odstep; }
		set { _Odstep = value; }
	}

	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string Utwierdzenie
	{
		get { return _Utwierdzenie; }
		set { _Utwierdzenie = value; }
    }

    private int _SzerokoscPoZlozeniu;

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int SzerokoscPoZlozeniu
    {
        get { return _SzerokoscPoZlozeniu; }
        set { _SzerokoscPoZlozeniu = value; }
    }

    public override string ToString()
    {
        return _Nazwa;
    }
}

/// <summary>
/// Informacje: o rozmiarze ramek/skrzydeł drzwi
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
public class D6PZFrDefParams
{
    private List<GrupaSkrzydelParams> _GrupaSkrzydel = new List<GrupaSkrzydelParams>();

    [System.Xml.Serialization.XmlElementAttribute("GrupaSkrzydel")]
    public List<GrupaSkrzydelParams> GrupaSkrzydel
	{
		get { return _GrupaSkrzydel; }
		set { _GrupaSkrzydel = value; }
	}

    private string _DefFrameMat;

	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string DEF_FRAME_MAT
	{
		get { return _DefFrameMat; }
		set { _DefFrameMat = value; }
	}

    private string _DefFillMat;

	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string DEF_FILL_MAT
	{
		get { return _DefFillMat; }
		set { _DefFillMat = value; }
	}

    private int _OnSlant;

	[System.Xml.Serialization.XmlAttributeAttribute()]
	public int ON_SLANT
	{
		get { return _OnSlant; }
		set { _OnSlant = value; }
    }

    private string _SLANT_ELEMENT_RECEPT_KOD = string.Empty;

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string SLANT_ELEMENT_RECEPT_KOD
    {
        get
        {
            return _SLANT_ELEMENT_RECEPT_KOD;
        }
        set
        {
            if (value == null)
            {
                _SLANT_ELEMENT_RECEPT_KOD = string.Empty;
            }
            else
            {
                _SLANT_ELEMENT_RECEPT_KOD = value;
            }
        }
    }

    private decimal _MaxDoorWeight;

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public decimal MAX_DOOR_WEIGHT
    {
        get { return _MaxDoorWeight; }
        set { _MaxDoorWeight = value; }
    }

    private decimal _MaxAllDoorsWeight;

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public decimal MAX_ALL_DOORS_WEIGHT
    {
        get { return _MaxAllDoorsWeight; }
        set { _MaxAllDoorsWeight = value; }
    }
}
