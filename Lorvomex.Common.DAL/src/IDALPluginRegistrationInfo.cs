namespace Lorvomex.Common.DAL { 
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interfejs opisujący metody pluginu dla klas implementujących IDALPlugin.
    /// </summary>
    public interface IDALPluginRegistrationInfo
    {

        /// <summary>
        /// Zwraca unikalny identyfikator rejestracji na potrzeby mechanizmu.
        /// </summary>
        Guid RuntimeRegUId { get; }

        /// <summary>
        /// Zwraca unikalny identyfikator parametrów. Musi być identyczny dla 
        /// wszystkich pluginów obsługujacych tą samą bazę danych.
        /// Występuje problem w usunięciem/zmianą referencji.
        /// </summary>
        Guid ParamsRegUId { get; set; }

        /// <summary>
        /// Zwraca opis instancji.
        /// </summary>
        string InstanceDescription { get; }

        /// <summary>
        /// Zwraca nazwe instancji jaką otrzymała podczas rejestracji.
        /// </summary>
        string InstanceName { get; }

        /// <summary>
        /// Zwraca zachowanie plugina
        /// </summary>
        DALPluginBehavior Behaviour { get; }

        /// <summary>
        /// Zwraca lub ustawia preferowaną pozycję w kolejce pluginów.
        /// </summary>
        int PreferredPositionInQueue { get; set; }

        /// <summary>
        /// Zwraca komendy obsługiwane przez plugin
        /// </summary>
        IList<string> ServedCommands { get;}

        /// <summary>
        /// Marks the plugin picked when no other plugin is chosen.
        /// </summary>
        bool DefaultPlugin {get;}


        /// <summary>
        /// A critical plugin has to work; when it cannot start, the application cannot go on.
        /// </summary>
        bool CriticalPlugin {
            get;
        }
        
        /// <summary>
        /// Określa czy konfiguracja pluginu ma zostać wykonana w trybie użytkownika
        /// czy automatycznie przez aplikację.
        /// </summary>
        PluginConfigurationMode ConfigurationMode {get;}
    }
}
