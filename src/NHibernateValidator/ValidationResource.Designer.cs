namespace Garnebex.Courier.Common.DomainsLayer.NHibernateValidator {
  /// <summary>
  ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
  /// </summary>
  // Этот класс был автоматически создан системой StronglyTypedResourceBuilder
  // с помощью такого средства, как ResGen или Visual Studio.
  // Чтобы добавить или удалить член, измените файл ResX и снова запустите ResGen
  // с параметром /str или перестройте свой проект VS.
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  internal class ValidationResource {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal ValidationResource() {
    }
    
    /// <summary>
    ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager {
      get {
        if ((resourceMan == null)) {
          global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garnebex.Courier.Common.DomainsLayer.NHibernateValidator.ValidationResource", typeof(ValidationResource).Assembly);
          resourceMan = temp;
        }
        return resourceMan;
      }
    }
    
    /// <summary>
    ///   Переопределяет свойство CurrentUICulture текущего потока для всех
    ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture {
      get {
        return resourceCulture;
      }
      set {
        resourceCulture = value;
      }
    }
    
    /// <summary>
    ///   Ищет локализованную строку, похожую на Значение поля {%0} должно быть не более {%1}.
    /// </summary>
    internal static string LengthMax {
      get {
        return ResourceManager.GetString("LengthMax", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Ищет локализованную строку, похожую на Значение поля {%0} обязательно для заполнения!
    /// </summary>
    internal static string NotNull {
      get {
        return ResourceManager.GetString("NotNull", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Ищет локализованную строку, похожую на Значение поля {%0} не задано!.
    /// </summary>
    internal static string NotNullNotEmpty {
      get {
        return ResourceManager.GetString("NotNullNotEmpty", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Ищет локализованную строку, похожую на Для поля {%0} задано неверное значение. Строка не прошла проверку регулярного выражения.
    /// </summary>
    internal static string Pattern {
      get {
        return ResourceManager.GetString("Pattern", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Ищет локализованную строку, похожую на Поле {%0} не может содержать только пробелы.
    /// </summary>
    internal static string WholeWhiteSpace {
      get {
        return ResourceManager.GetString("WholeWhiteSpace", resourceCulture);
      }
    }
  }
}
