namespace Lorvomex.Common.DAL { 
    /// <summary>
    /// Delegat dla zdarzenia pytania o parametry jakie plugin ma (obsługa wyboru konfiguracji baz danych)
    /// </summary>
    /// <param name="plugin"></param>
    /// <returns></returns>
    public delegate DALPluginsParametersByGuid ParametersNeedsConfigurationEventHandler(IDALPlugin plugin);
}
