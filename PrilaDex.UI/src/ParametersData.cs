using System.Collections.Generic;
using PrilaDex.Tools;

namespace PrilaDex.UI
{
  /// <summary>
  /// Opis parametru tak/nie: nazwa i opis pokazywane w edytorze parametrów
  /// </summary>
  public class ParameterDefinition
  {
    public ParameterDefinition(string name, string description)
    {
      Name = name;
      Description = description;
    }

    /// <summary>Nazwa parametru (etykieta wiersza)</summary>
    public string Name { get; private set; }

    /// <summary>Opis parametru (podpowiedź wiersza)</summary>
    public string Description { get; private set; }
  }

  /// <summary>
  /// Wartość parametru tak/nie; edytor zapisuje w niej stan pola wyboru
  /// </summary>
  public class ParameterValue
  {
    public ParameterValue(ParametersFuncionality parameter, bool value)
    {
      Parameter = parameter;
      Value = value;
    }

    /// <summary>Parametr, którego to wartość (pod nim jest zapisywana)</summary>
    public ParametersFuncionality Parameter { get; private set; }

    public bool Value { get; set; }
  }

  /// <summary>
  /// Parametr tak/nie: opis i wartość
  /// </summary>
  public class ParameterData
  {
    public ParameterData(ParameterDefinition definition, ParameterValue value)
    {
      Definition = definition;
      Value = value;
    }

    public ParameterDefinition Definition { get; private set; }

    public ParameterValue Value { get; private set; }
  }

  /// <summary>
  /// Grupa (kategoria) parametrów tak/nie
  /// </summary>
  public class ParametersGroupData
  {
    private List<ParameterData> _parameters = new List<ParameterData>();

    /// <summary>Grupa bez nazwy (np. wszystkie parametry w jednej grupie bez nagłówka)</summary>
    public ParametersGroupData()
    {
    }

    public ParametersGroupData(string groupName)
    {
      GroupName = groupName;
    }

    /// <summary>Nazwa grupy (nagłówek)</summary>
    public string GroupName { get; private set; }

    /// <summary>Parametry grupy w kolejności dodania</summary>
    public IEnumerable<ParameterData> Parameters
    {
      get { return _parameters; }
    }

    /// <summary>Dodaje parametry na koniec grupy</summary>
    public void Add(IEnumerable<ParameterData> parameters)
    {
      _parameters.AddRange(parameters);
    }
  }
}
