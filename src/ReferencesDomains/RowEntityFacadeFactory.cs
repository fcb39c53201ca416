/*
 * Builds facade objects for dataset rows by generating a C# class per reference layout at run
 * time. The reference's columns and the read-only mode are hashed into a key. On a cache miss,
 * Generate writes one property per column, Compile builds it in memory, and the first concrete
 * RowEntityFacade subclass found is cached under that key. The facade is then created by
 * reflection with the row and mode. Both caches are static and shared, and lookup, generation and
 * compilation run under one lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using log4net;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains.Proxies;
using Garnebex.Courier.Common.GarnebexApi;
using Garnebex.Courier.Common.GarnebexApi.Contract;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
  /// <summary>
  /// Фабрика для создания фасадных объектов строк датасета.
  /// </summary>
  public class RowEntityFacadeFactory
  {
    #region Вложенный класс CreateRowEntityFacadeParams.

    /// <summary>
    /// This carries only the read-only flag; the flag is part of the cache key, so the same
    /// reference yields separate compiled types for read-only and editable facades.
    /// </summary>
    public class CreateRowEntityFacadeParams
    {
      public CreateRowEntityFacadeParams(bool readOnly)
      {
        ReadOnly = readOnly;
      }

      public bool ReadOnly { get; private set; }
    }

    #endregion

    #region Public members

    ///<summary>
    /// Создание Фасадных объектов построчного представления датасета.
    ///</summary>
    ///<returns> Коллекцию фасадных провайдеров датасета. </returns>
    ///<exception cref="ArgumentNullException"> Аргумент rows или createRowEntityFacadeParams не инициализирован. </exception>
    public IEnumerable<RowEntityFacade> WrapToFacade(IEnumerable<RowEntity> rows, CreateRowEntityFacadeParams createRowEntityFacadeParams)
    {
      if (rows == null)
        throw new ArgumentNullException("rows");

      if (createRowEntityFacadeParams == null)
        throw new ArgumentNullException("createRowEntityFacadeParams");

      // ToArray makes the wrapping eager, so every facade, and any missing facade type, is built
      // during this call, and an exception from one row stops the whole call.
      return rows
        .Select(row => CreateRowEntityFacade(row, createRowEntityFacadeParams))
        .ToArray();
    }

    ///<summary>
    /// Создание Фасадного объекта строки датасета.
    ///</summary>
    /// <param name="row"> Строка датасета. </param>
    /// <param name="createRowEntityFacadeParams"> Параметры создания фасадного объекта. </param>
    public RowEntityFacade CreateRowEntityFacade(RowEntity row, CreateRowEntityFacadeParams createRowEntityFacadeParams)
    {
      if (row == null)
        throw new ArgumentNullException("row");

      if (createRowEntityFacadeParams == null)
        throw new ArgumentNullException("createRowEntityFacadeParams");

      ReferenceEntity reference = row.OwnReference;
      Check.EnsureNotNull(reference);
      var rowFacadeType = GetRowEntityFacadeType(reference, createRowEntityFacadeParams.ReadOnly);
      // The arguments match the generated constructor (RowEntity, bool), which hands both to the
      // RowEntityFacade base constructor.
      return (RowEntityFacade) Activator.CreateInstance(rowFacadeType, new object[]{row, createRowEntityFacadeParams.ReadOnly});
    }
    #endregion

    private static readonly ILog log = LogManager.GetLogger(typeof (RowEntityFacadeFactory));
    private static readonly object syncObj;
    private static readonly Dictionary<long, RowEntityFacadeHolder> facadeDictionary;
    /// <summary>
    /// Converter types per value type: seeded for ReferenceValue and extended by AddPropertyCode
    /// with what TypeDescriptor reports for other types. Nothing here ever clears it.
    /// </summary>
    private static readonly IDictionary<Type, Type> typeConvertersDictionary = new Dictionary<Type, Type> { { typeof(ReferenceValue), typeof(ReferenceValueConverter)} };


    private static string GenerateFacadeClassName(ReferenceEntity reference)
    {
      if (reference == null)
        throw new ArgumentNullException("reference");

      // For Key "Cars" the class is CarsFacade, placed by Generate in namespace
      // Garnebex.Courier.Temporary.Cars.
      return reference.Key + "Facade";
    }

    internal static string Generate(ReferenceEntity reference, bool readOnly)
    {
      if (reference == null)
        throw new ArgumentNullException("reference");

      // Properties are emitted in the order of reference.Columns, each by AddPropertyCode, and the
      // constructor comes last in the class body.
      string className = GenerateFacadeClassName(reference);

      // Генерация кода свойств c учетом readOnly.
      string propertiesCode = reference.Columns.Aggregate(string.Empty, (current, column) => current + AddPropertyCode(column, readOnly));

      string constructor = @"
    /// <summary>
    /// Конструктор.
    /// </summary>
    /// <param name=""row"">Запись справочника.</param>
    /// <param name=""readOnly""> Рeжим отображения. </param>
    public " + className + "(RowEntity Row, bool readOnly) : base(Row, readOnly) { }";

      // Braces meant for the output are doubled because the text goes through string.Format; {1}
      // receives the properties and {2} the constructor.
      string classCode = string.Format(@"
  ///<summary>
  /// Facade-объект записи справочника ({0}).
  ///</summary>
  //[TypeConverter(typeof(PropertySorter))]
  public class {0} : RowEntityFacade
  {{{1}{2}
  }}", className, propertiesCode, constructor);

      string facadeClassCode = "using System.ComponentModel;" + Environment.NewLine +
        "using System.ComponentModel.Design;" + Environment.NewLine +
        "using System.Drawing.Design;" + Environment.NewLine +
        "using NHibernate;" + Environment.NewLine +
        "using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;" + Environment.NewLine +
        "using Garnebex.Courier.Common.CourierCommon.PropertiesBrowser;" + Environment.NewLine +
        "using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains.Proxies;" + Environment.NewLine + Environment.NewLine +
        "namespace Garnebex.Courier.Temporary." + reference.Key +
        @"
{" + classCode + @"
}";
      return facadeClassCode;
    }

    /// <summary>
    /// Escapes backslashes, quotes and line breaks so titles, categories and descriptions can be
    /// placed inside generated string literals. Backslashes go first, so the backslashes added for
    /// the others are not doubled again.
    /// </summary>
    private static string EscapeStringLiteral(string value)
    {
      return value == null ? null : value.Replace(@"\", @"\\").Replace("\"", "\\\"").Replace("\r", @"\r").Replace("\n", @"\n");
    }

    /// <summary>
    /// Emits one property whose getter casts the cell value of the column found by name and whose
    /// setter writes it back through the row. The column name is emitted unescaped, both as the
    /// property name and inside a literal, so it has to be a valid C# identifier for Compile to
    /// succeed.
    /// </summary>
    private static string AddPropertyCode(ColumnEntity column, bool readOnly)
    {
      if (column == null)
        throw new ArgumentNullException("column");

      // ValueType names the property type, while AdvValueType decides nullability and converter.
      // With ValueType System.Int32 and AdvValueType Nullable<Int32>, the property is declared
      // System.Int32? and a missing cell reads as null. String columns also get the multiline
      // editor.
      Type type = column.ValueType;
      Type advType = column.AdvValueType;

      string columnName = column.ColumnName;
      string columnTitle = EscapeStringLiteral(column.ColumnTitle);
      string category = EscapeStringLiteral(column.Category);

      Type attributeType;
      // A column named exactly Sex gets SexTypeConverter whatever its value type. Every other
      // column uses the converter for its AdvValueType, looked up through TypeDescriptor once and
      // then cached.
      if (string.Equals(column.ColumnName, "Sex"))
        attributeType = typeof(Garnebex.Courier.Common.DomainsLayer.HumanDomain.SexTypeConverter);
      else if (!typeConvertersDictionary.TryGetValue(advType, out attributeType))
      {
        attributeType = TypeDescriptor.GetConverter(advType).GetType();
        typeConvertersDictionary.Add(advType, attributeType);
      }

      // Placeholders: 0 title, 1 value type with "?" for Nullable, 2 column name, 3 order, 4
      // category, 5 description, 6 read-only flag, 7 converter, 8 an optional multiline editor for
      // strings.
      return string.Format(@"
    /// <summary>
    /// {0}.
    /// </summary>
    [DisplayName(""{0}"")]
    [Description(""{5}"")]
    [PropertyOrder({3})]
    [Category(""{4}"")]
    [ReadOnly({6})]
    [TypeConverter(typeof({7}))]{8}
    public {1} {2}
    {{
      get
      {{
        CellEntity cell = Row.GetCellByColumn(""{2}"");
        return cell == null 
          ? default({1})
          : ({1})cell.CellValue;
      }}
      set 
      {{
        Row.SetCellValueByColumn(""{2}"", value);
      }}
    }}
          ", columnTitle, string.Format("{0}{1}", type, advType.IsGenericType && advType.GetGenericTypeDefinition() == typeof(Nullable<>) ? "?" : string.Empty), columnName,
        column.ColumnNumber, category, EscapeStringLiteral(column.Description ?? string.Empty), readOnly ? "true" : "false",
        attributeType,
        type != typeof(string) ? string.Empty :
        Environment.NewLine + "    [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]");
    }

    /// <summary>
    /// Compiles the source with the CodeDom C# provider into an in-memory library, referencing each
    /// given assembly path. Compiler errors are joined one per line and logged, and the method then
    /// reads CompiledAssembly of the results regardless.
    /// </summary>
    private static Assembly Compile(string code, IEnumerable<string> referencedAssemblies)
    {
      if (String.IsNullOrEmpty(code))
        throw new ArgumentNullException("code");

      if (referencedAssemblies == null)
        throw new ArgumentNullException("referencedAssemblies");

      System.CodeDom.Compiler.CodeDomProvider codeProvider = System.CodeDom.Compiler.CodeDomProvider.CreateProvider("CSharp");
      System.CodeDom.Compiler.CompilerParameters parameters = new System.CodeDom.Compiler.CompilerParameters
      {
        GenerateInMemory = true,
        GenerateExecutable = false
      };
      foreach (string assemblyFile in referencedAssemblies)
      {
        parameters.ReferencedAssemblies.Add(assemblyFile);
      }

      System.CodeDom.Compiler.CompilerResults results;
      using (codeProvider)
        results = codeProvider.CompileAssemblyFromSource(parameters, code);
      if (results.Errors.HasErrors)
      {
        string errorMessage = "Ошибка компиляции:\n" +
                              DelimiterSeparatedString.GetSeparatedString(
                                results.Errors.Cast<System.CodeDom.Compiler.CompilerError>().Select(error => error.ToString()), "\n");
        log.Error(errorMessage);
      }

      return results.CompiledAssembly;
    }

    /// <summary>
    /// Returns the facade type for a reference layout and mode, compiling it on a cache miss. The
    /// whole check-compile-store sequence holds syncObj, so concurrent callers with the same layout
    /// compile it once, but a slow compile also blocks lookups of layouts already cached.
    /// </summary>
    internal static Type GetRowEntityFacadeType(ReferenceEntity reference, bool readOnly)
    {
      if (reference == null)
        throw new ArgumentNullException("reference");

      // The key depends only on the columns and mode, not on reference.Key, so references whose
      // columns match in every hashed field share one compiled type and its namespace.
      long referenceHashWithMode = GetReferenceHash(reference, readOnly);

      lock (syncObj)
      {
        RowEntityFacadeHolder holder;

        if (facadeDictionary.TryGetValue(referenceHashWithMode, out holder) &&
          holder.ReferenceHash == referenceHashWithMode)
          return holder.RowEntityFacadeType;

        #region Компиляция и сборка.

        // Paths for the domain assemblies are built from the application directory, and the
        // executing assembly is added so RowEntityFacade and the domain types resolve.
        var referencedAssemblies = new List<string>
                                     {
                                       // Стандартные сборки.
                                       "System.dll",
                                       "System.Design.dll",
                                       "System.Drawing.dll",
                                       "mscorlib.dll",
                                       
                                       // Сборки классов домена.
                                       Path.Combine(AdvEnvironment.GetApplicationDirectory(), "CourierCommon.dll"),
                                       Path.Combine(AdvEnvironment.GetApplicationDirectory(), "CourierCommonData.dll"),
                                       Path.Combine(AdvEnvironment.GetApplicationDirectory(), "NHibernate.dll"),
                                       Assembly.GetExecutingAssembly().Location
                                     };

        string code = Generate(reference, readOnly);
        Type[] exportedTypes = Compile(code, referencedAssemblies).GetExportedTypes();

        // Отказ от фиксированного имени класса позволил создавать объекты класса и при повторных запусках,
        // что впоследствии привело к возникновению исключения ArgumentException на попытке подготовки маппинга.
        Type rowEntityFacadeType = exportedTypes.FirstOrDefault(cl => typeof(RowEntityFacade).IsAssignableFrom(cl) && !cl.IsAbstract);

        Check.EnsureNotNull(rowEntityFacadeType);
        #endregion

        holder = new RowEntityFacadeHolder
                   {
                     ReferenceHash = referenceHashWithMode,
                     RowEntityFacadeType = rowEntityFacadeType
                   };
        // The entry is written only at the end, so an exception anywhere above leaves the cache
        // unchanged and the next call for that key compiles again.
        facadeDictionary[referenceHashWithMode] = holder;

        return rowEntityFacadeType;
      }
    }

    /// <summary>
    /// Builds the cache key by concatenating each column's name, title, number, description,
    /// category and both type names with an RO or RW mark, then taking the string hash widened to
    /// long. Any change in these fields gives a new key and a fresh compile, while old entries stay
    /// cached. A reference with no columns yields an empty string, so both modes get the same key.
    /// </summary>
    private static long GetReferenceHash(ReferenceEntity reference, bool readOnly)
    {
      if (reference == null)
        throw new ArgumentNullException("reference");

      var referenceStr = new StringBuilder();
      foreach (var column in reference.Columns)
      {
        referenceStr.Append(column.ColumnName).
          Append(column.ColumnTitle).
          Append(column.ColumnNumber).
          Append(column.Description).
          Append(column.Category).
          Append(column.ValueType).
          Append(column.AdvValueType).
          Append(readOnly ? "RO" : "RW");
      }
      return referenceStr.ToString().GetHashCode();
    }

    #region .cctor

    /// <summary>
    /// The static constructor runs after the field initializers, so log and the converter cache
    /// already exist; it sets up the lock object and the type cache before any factory method runs.
    /// </summary>
    static RowEntityFacadeFactory()
    {
      syncObj = new object();
      facadeDictionary = new Dictionary<long, RowEntityFacadeHolder>();
    }

    #endregion

    #region Вложенные классы

    // Класс-держатель хеша справочника и соответствующего класса фасадного объекта строки датасета. Используется как кэшируемый элемент.
    private class RowEntityFacadeHolder
    {
      public Type RowEntityFacadeType { get; set; }

      public long ReferenceHash { get; set; }

    }

    #endregion
  }
}
