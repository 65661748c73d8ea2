using System;
using System.Collections.Generic;
using System.Transactions;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using PrilaDex.UI;

namespace PrilaDex.Tools
{
  /// <summary>
  /// Parametry tak/nie firmy (ich opisy i grupy definiuje <see cref="ParametersService"/>)
  /// </summary>
  public enum ParametersFuncionality
  {
    /// <summary>
    /// e-Przelewy: przelew przed wysłaniem wymaga akceptacji
    /// </summary>
    EP_BankTransferAcceptance
  }

  /// <summary>
  /// Parametry tak/nie firmy: definicje (grupa, nazwa, opis) i wartości zapisane w bazie firmy
  /// (<see cref="FConfigDB"/>, po jednej informacji pod nazwą parametru). Parametr bez zapisanej wartości ma wartość "nie".
  /// </summary>
  public static class ParametersService
  {
    /// <summary>
    /// Definicja parametru tak/nie
    /// </summary>
    private class BoolParameterDefinition
    {
      public ParametersFuncionality Parameter;
      public string GroupName;
      public string Name;
      public string Description;
    }

    /// <summary>
    /// Zdefiniowane parametry tak/nie w kolejności wyświetlania
    /// </summary>
    private static readonly BoolParameterDefinition[] _boolParameters = new BoolParameterDefinition[]
    {
      new BoolParameterDefinition
      {
        Parameter = ParametersFuncionality.EP_BankTransferAcceptance,
        GroupName = "e-Przelewy",
        Name = "Akceptacja przelewów",
        Description = "Przelew przed wysłaniem do banku wymaga akceptacji"
      }
    };

    /// <summary>
    /// Czyta wartość parametru tak/nie; parametr bez zapisanej wartości ma wartość false
    /// </summary>
    public static CResult GetBoolParameterValue(ParametersFuncionality parameter, out bool value)
    {
      CResult result = new CResult("ParametersService.GetBoolParameterValue");
      value = false;
      try
      {
        object data;
        if (result.Check(FConfigDB.LoadData(_ConfigName(parameter), out data)).Error)
          return result;
        if (data is bool)
          value = (bool)data;
      }
      catch (Exception e)
      {
        result.Add(e);
      }
      return result;
    }

    /// <summary>
    /// Wszystkie zdefiniowane parametry tak/nie w grupach, z wartościami zapisanymi w firmie
    /// </summary>
    public static CResult GetAllDefinedBoolParametersWithValues(out IEnumerable<ParametersGroupData> groups)
    {
      CResult result = new CResult("ParametersService.GetAllDefinedBoolParametersWithValues");
      groups = null;
      try
      {
        List<ParametersGroupData> list = new List<ParametersGroupData>();
        foreach (BoolParameterDefinition definition in _boolParameters)
        {
          bool value;
          if (result.Check(GetBoolParameterValue(definition.Parameter, out value)).Error)
            return result;
          _AddToGroup(list, definition, value);
        }
        groups = list;
      }
      catch (Exception e)
      {
        result.Add(e);
      }
      return result;
    }

    /// <summary>
    /// Wszystkie zdefiniowane parametry tak/nie w grupach, bez zapisanych wartości (każdy z wartością false)
    /// </summary>
    public static CResult GetAllDefinedBoolParameters(out IEnumerable<ParametersGroupData> groups)
    {
      CResult result = new CResult("ParametersService.GetAllDefinedBoolParameters");
      groups = null;
      try
      {
        List<ParametersGroupData> list = new List<ParametersGroupData>();
        foreach (BoolParameterDefinition definition in _boolParameters)
          _AddToGroup(list, definition, false);
        groups = list;
      }
      catch (Exception e)
      {
        result.Add(e);
      }
      return result;
    }

    /// <summary>
    /// Zapisuje w firmie wartości parametrów tak/nie (wszystkie albo żadna)
    /// </summary>
    public static CResult SetBoolParametersValues(IEnumerable<ParameterValue> values)
    {
      CResult result = EVRIVIKParamsValidator.Validate("ParametersService.SetBoolParametersValues", new CParamValidator("values", values));
      if (result.Error)
        return result;
      try
      {
        using (TransScope scope = new TransScope(TransactionScopeOption.Required))
        {
          foreach (ParameterValue value in values)
          {
            string name = _ConfigName(value.Parameter);
            object stored;
            if (result.Check(FConfigDB.LoadData(name, out stored)).Error)
              return result;
            if (result.Check(FConfigDB.SaveData(name, value.Value, stored == null)).Error)
              return result;
          }
          scope.Complete();
        }
      }
      catch (Exception e)
      {
        result.Add(e);
      }
      return result;
    }

    /// <summary>
    /// Nazwa informacji w bazie firmy, pod którą zapisana jest wartość parametru
    /// </summary>
    private static string _ConfigName(ParametersFuncionality parameter)
    {
      return parameter.ToString();
    }

    private static void _AddToGroup(List<ParametersGroupData> groups, BoolParameterDefinition definition, bool value)
    {
      ParametersGroupData group = groups.Find(g => g.GroupName == definition.GroupName);
      if (group == null)
      {
        group = new ParametersGroupData(definition.GroupName);
        groups.Add(group);
      }
      group.Add(new ParameterData[]
      {
        new ParameterData(new ParameterDefinition(definition.Name, definition.Description), new ParameterValue(definition.Parameter, value))
      });
    }
  }
}
