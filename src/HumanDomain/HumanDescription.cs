/*
 * Person details (name, sex, passport data, addresses, birth date, phone, comment) stored as cells
 * of a RowEntity row. Each property reads and writes the cell of a fixed column name through
 * GetCellValueByColumn and SetCellValueByColumn, and only FirstLetter is a mapped member of its
 * own. Sex is stored as its int value, and the two dates fall back to fixed defaults, so their
 * getters never return an empty value. Visitors are dispatched to Visit(HumanDescription).
 */
using System;
using System.Globalization;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains.Proxies;

namespace Garnebex.Courier.Common.DomainsLayer.HumanDomain
{
  [Serializable]
  public class HumanDescription : RowEntity
  {
    /// <summary>
    /// Both default dates are parsed with the ru-RU culture, so the strings are read day first.
    /// These instance initializers can use the static culture because static fields are set before
    /// any instance is built.
    /// </summary>
    private readonly DateTime defaultPassportDate = Convert.ToDateTime("09/05/1945", culture);
    private readonly DateTime defaultBirthDate = Convert.ToDateTime("07/11/1917", culture);
    private static readonly IFormatProvider culture = new CultureInfo("ru-RU");

    /// <summary>
    /// These strings must match the column names of the row's reference, since every getter and
    /// setter below looks its cell up by this name.
    /// </summary>
    private const string lastNameCol = "LastName";
    private const string firstNameCol = "FirstName";
    private const string middleNameCol = "MiddleName";
    private const string sexCol = "Sex";
    private const Sex defaultSex = Sex.Man;
    private const string passportSerCol = "PassportSer";
    private const string passportNumCol = "PassportNum";
    private const string passportDateCol = "PassportDate";
    private const string passportDistribCol = "PassportDistrib";
    private const string passportAddressCol = "PassportAddress";
    private const string addressCol = "Address";
    private const string birthDateCol = "BirthDate";
    private const string phoneCol = "Phone";
    private const string commentCol = "Comment";

    /// <summary>
    /// FirstLetter is mapped directly rather than kept in a cell; this class only reads it, as its
    /// setter is protected and nothing here assigns it.
    /// </summary>
    [NHibernateMappedMember]
    public virtual string FirstLetter { get; protected set; }

    /// <summary>
    /// String getters return whatever GetCellValueByColumn yields for the column, with no trimming
    /// or default applied, unlike Sex and the dates.
    /// </summary>
    public virtual string LastName
    {
      get { return GetCellValueByColumn<string>(lastNameCol); }
      set { SetCellValueByColumn(lastNameCol, value); }
    }

    public virtual string FirstName
    {
      get { return GetCellValueByColumn<string>(firstNameCol); }
      set { SetCellValueByColumn(firstNameCol, value); }
    }

    public virtual string MiddleName
    {
      get { return GetCellValueByColumn<string>(middleNameCol); }
      set { SetCellValueByColumn(middleNameCol, value); }
    }

    public virtual Sex Sex
    {
      // Sex is stored as an int cell and cast back, so values outside the enum come back as
      // unnamed numbers; a missing or empty cell reads as defaultSex.
      get { return (Sex)(GetCellValueByColumn<int?>(sexCol) ?? (int)defaultSex); }
      // The setter writes the numeric value of the enum, which is what the getter reads back as
      // int?; any Sex value, named or not, is stored as is.
      set { SetCellValueByColumn(sexCol, (int)value); }
    }

    public virtual string PassportSer
    {
      get { return GetCellValueByColumn<string>(passportSerCol); }
      set { SetCellValueByColumn(passportSerCol, value); }
    }

    public virtual string PassportNum
    {
      get { return GetCellValueByColumn<string>(passportNumCol); }
      set { SetCellValueByColumn(passportNumCol, value); }
    }

    /// <summary>
    /// DateTime getters read a missing or empty cell (default(DateTime), which is stored as empty)
    /// as the declared default date; the type is not nullable.
    /// </summary>
    public virtual DateTime PassportDate
    {
      get { var date = GetCellValueByColumn<DateTime>(passportDateCol); return date == default(DateTime) ? defaultPassportDate : date; }
      set { SetCellValueByColumn(passportDateCol, value); }
    }

    public virtual string PassportDistrib
    {
      get { return GetCellValueByColumn<string>(passportDistribCol); }
      set { SetCellValueByColumn(passportDistribCol, value); }
    }

    public virtual string PassportAddress
    {
      get { return GetCellValueByColumn<string>(passportAddressCol); }
      set { SetCellValueByColumn(passportAddressCol, value); }
    }

    public virtual string Address
    {
      get { return GetCellValueByColumn<string>(addressCol); }
      set { SetCellValueByColumn(addressCol, value); }
    }

    public virtual DateTime BirthDate
    {
      get { var date = GetCellValueByColumn<DateTime>(birthDateCol); return date == default(DateTime) ? defaultBirthDate : date; }
      set { SetCellValueByColumn(birthDateCol, value); }
    }

    public virtual string Phone
    {
      get { return GetCellValueByColumn<string>(phoneCol); }
      set { SetCellValueByColumn(phoneCol, value); }
    }

    public virtual string Comment
    {
      get { return GetCellValueByColumn<string>(commentCol); }
      set { SetCellValueByColumn(commentCol, value); }
    }

    /// <summary>
    /// Допуск посетителя.
    /// </summary>
    /// <param name="visitor">Посетитель.</param>
    public override void AcceptVisitor(IVisitor visitor)
    {
      // This rejects a null visitor, then dispatches to Visit(HumanDescription).
      if (visitor == null) throw new ArgumentNullException("visitor");
      visitor.Visit(this);
    }

    /// <summary>
    /// This only forwards to the base implementation; unlike Human, it saves no related objects of
    /// its own.
    /// </summary>
    public override void OnPreSaveOrUpdateDependences(NHibernate.ISession session, CourierCommonData.NHibernate.Event.CustomSaveOrAndUpdateEventListenerType listenerType)
    {
      base.OnPreSaveOrUpdateDependences(session, listenerType);
    }
  }
}
