using System;
using System.Reflection;
using System.Collections.Generic;


namespace Cyvetro.CyvetroVersions
{
  ///<summary>
  /// Klasa zawierająca statyczne właściwości zwracające nazwy oraz numery wersji 
  /// Systemu Lorvomex ERP, wersji wewnętrznych komponentów, itp.
  ///</summary>
  public static class FCyvetroVersions
  {
     /// <summary>
    /// Version of this SHLib
    /// </summary>
    private static Version AssemblyVersion
      {
      // GetExecutingAssembly returns the assembly containing this code, so this is the version of
      // this library, not of the caller that reads it.
      get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version; }
      }


    /// <summary>
    /// Wersja pliku wynikowego - Wykorzystywana przy nadawaniu wersji pakietom.
    /// </summary>
    private static Version AssemblyFileVersion
      {
      // Reads the file version string from AssemblyFileVersionAttribute on this library. Without
      // that attribute the cast yields null and the .Version access throws. A string that Version
      // cannot parse also throws, for example "25.0" works but "25.0.x" does not.
      get { return new Version(((AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyFileVersionAttribute), false)).Version); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex CMF v. 25.0 (związana z 2025r)
    /// </summary>
    private static Version BinariesVersion_Nearest
      {
      get { return BinariesVersion_LorvomexERP_2025; }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex CMF v. 25.0 (związana z 2025r)
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2025
      {
      // Each getter in this file returns a new Version. Compare with == or Equals, which Version
      // implements by value, and not with ReferenceEquals.
      get { return new Version(25, 0, 1, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex CMF v. 24.20 (związana z 2024r build 2)
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2024_2
      {
      get { return new Version(24, 20, 1, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex CMF v. 24.10 (związana z 2024r build 1)
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2024_1
      {
      get { return new Version(24, 10, 1, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex CMF v. 24.0
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2024
      {
      get { return new Version(24, 0, 2, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex CMF v. 23.20
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2023_2
      {
      get { return new Version(23, 20, 2, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex CMF v. 23.10 (patch to 23.0)
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2023_1
      {
      get { return new Version(23, 10, 2, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex CMF v. 23.0 (związana z 2023r)
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2023
      {
      get { return new Version(23, 0, 1, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex CMF v. 22.21
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2022_2_A
      {
      get { return new Version(22, 21, 1, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex CMF v. 22.20 (związana z 2022r)
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2022_2
      {
      get { return new Version(22, 20, 2, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex CMF v. 22.10 (związana z 2022r)
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2022_1
      {
      get { return new Version(22, 10, 2, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex CMF v. 22.0 (związana z 2022r)
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2022
      {
      get { return new Version(22, 0, 2, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex CMF v. 21.30 (związana z 2021r)
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2021_3
      {
      get { return new Version(21, 30, 1, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex CMF v. 21.20 (związana z 2021r)
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2021_2
      {
      get { return new Version(21, 20, 1, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex CMF v. 21.10 (związana z 2021r)
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2021_1
      {
      get { return new Version(21, 10, 1, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex Finanse i Księgowość v. 21.1.1.0 (związana z 2021r)
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2021_A
      {
      get { return new Version(21, 1, 1, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex Finanse i Księgowość v. 21.0.2.0 (związana z 2021r)
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2021
      {
      get { return new Version(21, 0, 2, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex Finanse i Księgowość v. 20.50.2.0
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2020_5
      {
      get { return new Version(20, 50, 2, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex Finanse i Księgowość v. 20.40.2.0
    /// Wyjściówka jest w wersji 20.51.1 
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2020_4
      {
      get { return new Version(20, 40, 2, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex Finanse i Księgowość v. 20.20.1.0
    /// Specyfikacja różowa dotyczy tej wersji oraz eksporty do KIP
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2020_2
      {
      get { return new Version(20, 20, 1, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex Finanse i Księgowość v. 20.10.2.0
    /// Patch dla STF (pliki o identycznej dacie, co 2020.3, ale inny opis wersji)
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2020_1
      {
      get { return new Version(20, 10, 2, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex Finanse i Księgowość v. 20.0.2.0
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2020
      {
      get { return new Version(20, 0, 2, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex Finanse i Księgowość v. 19.50.1.0
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2019_5
      {
      get { return new Version(19, 50, 1, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex 2019.2.2.0 (nie finalna)
    /// Duży update dla FKF (AUFA), nieobecne w 2019.2.1.0 (a są one obecne już w 2019.5)
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2019_2
      {
      get { return new Version(19, 20, 1, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex 2019.1.14.0 (nie finalna)
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2019_1_d
      {
      // Minor 14 places this after 19.13 and before 19.20 in numeric order, so it sorts between
      // 2019_1_c and 2019_2.
      get { return new Version(19, 14, 1, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex 2019.1.13.0
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2019_1_c
      {
      get { return new Version(19, 13, 1, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex 2019.1.12.0
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2019_1_b
      {
      get { return new Version(19, 12, 1, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex 2019.1.10.0
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2019_1
      {
      get { return new Version(19, 10, 2, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex 2019.2.1.0
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2019_b
      {
      get { return new Version(19, 2, 1, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex 2019.1.2.0
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2019_a
      {
      get { return new Version(19, 1, 2, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex 2019.0.1.0
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2019
      {
      get { return new Version(19, 0, 1, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex 2018.2.1.a
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2018_2a
      {
      // The Build number here is 2, while SystemVersion_LorvomexERP_KIP_2018_2a is 18.21.1.0. The
      // binaries and system versions of the same release are therefore not always equal.
      get { return new Version(18, 21, 2, 0); }
      }


    /// <summary>
    /// Wersja binariów plików Lorvomex 2018.2.0
    /// </summary>
    private static Version BinariesVersion_LorvomexERP_2018_2
      {
      get { return new Version(18, 20, 6, 0); }
      }

 

    /// <summary>
    /// Wersja Środowiska, dla którego powstał ten komponent. Używana do sprawdzania kompatybilności.
    /// </summary>
    public static Version SystemVersion_Cyvetro_Nearest
      {
      get { return SystemVersion_LorvomexERP_2025; }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex ERP v. 25.0 (związana z 2025r)
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2025
      {
      get { return new Version(25, 0, 1, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex ERP v. 24.20 (związana z 2024r build 2)
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2024_2
      {
      get { return new Version(24, 20, 1, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex ERP v. 24.10 (związana z 2024r)
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2024_1
      {
      get { return new Version(24, 10, 1, 0); }
      }

    /// <summary>
    /// Wersja Systemu Lorvomex ERP v. 24.2 (hamerowana wersja na buildzie!)
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2024_B
      {
      get { return new Version(24, 2, 1, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex ERP v. 24.0 (związana z 2024r)
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2024
      {
      get { return new Version(24, 0, 2, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex ERP v. 23.20 (związana z 2023r buid 2)
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2023_2
      {
      get { return new Version(23, 20, 2, 0); }
      }

    /// <summary>
    /// Wersja Systemu Lorvomex ERP v. 23.10 (związana z 2023r patch)
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2023_1
      {
      get { return new Version(23, 10, 2, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex ERP v. 23.0 (związana z 2023r)
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2023
      {
      get { return new Version(23, 0, 1, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex ERP v. 22.21 (portal partnerów -> wersje dodatkowe)
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2022_2A
      {
      get { return new Version(22, 21, 1, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex ERP v. 22.20 (związana z 2022r)
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2022_20
      {
      get { return new Version(22, 20, 2, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex Kadry i Płace v. 22.10 (związana z 2022r)
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2022_1
      {
      get { return new Version(22, 10, 2, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex ERP v. 22.1 (portal partnerów -> wersje dodatkowe)
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2022A
      {
      get { return new Version(22, 1, 1, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex Kadry i Płace v. 22.0 (związana z 2022r)
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2022
      {
      get { return new Version(22, 0, 2, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex Kadry i Płace v. 21.30
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2021_3
      {
      get { return new Version(21, 30, 1, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex Kadry i Płace v. 21.20 
    /// 2022-03-14 wyjściówka finalna
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2021_2
      {
      get { return new Version(21, 20, 1, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex Finanse i Księgowość v. 21.11 (ZTCFKF-1853 -> Wszytko w wersji 21.1) 
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2021_1_A
      {
      get { return new Version(21, 11, 1, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex Kadry i Płace v. 21.10 (2021-06-15 wyjściówka 21.10.1)
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2021_1
      {
      get { return new Version(21, 10, 1, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex Księgowość & Kadry i Płace v. 21.1.1  
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2021_A
      {
      get { return new Version(21, 1, 1, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex Kadry i Płace v. 21.0 (2021-01-06) i Lorvomex Finanse i Księgowość v. 21.0.2
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2021
      {
      get { return new Version(21, 0, 2, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex Finanse i Księgowość v. 20.51  
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2020_5A
      {
      get { return new Version(20, 51, 1, 0); }
      }


    /// <summary>
    /// Wersja Lorvomex Kadry i Płace v. 20.50 i Lorvomex Finanse i Ksiegowość v. 20.50
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2020_5
      {
      get { return new Version(20, 50, 2, 0); }
      }


    /// <summary>
    /// Wersja Lorvomex Kadry i Płace v. 20.40 i Lorvomex Finanse i Ksiegowość v. 20.40
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2020_4
      {
      get { return new Version(20, 40, 2, 0); }
      }


    /// <summary>
    /// Wersja Lorvomex Kadry i Płace v. 20.20 i Lorvomex Finanse i Ksiegowość v. 20.20.9
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2020_2
      {
      get { return new Version(20, 20, 1, 0); }
      }


    /// <summary>
    /// Wersja Lorvomex Kadry i Płace v. 20.10 i Lorvomex Finanse i Ksiegowość v. 20.10.10
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2020_1
      {
      get { return new Version(20, 10, 2, 0); }
      }


    /// <summary>
    /// Wersja Lorvomex Kadry i Płace v. 20.0 i Lorvomex Finanse i Ksiegowość v. 20.0.10
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2020
      {
      get { return new Version(20, 0, 2, 0); }
      }


    /// <summary>
    /// Wersja Lorvomex Finanse i Księgowość v. 19.50.1.0
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2019_5
      {
      get { return new Version(19, 50, 1, 0); }
      }


    /// <summary>
    /// Wersja Lorvomex Finanse i Księgowość Premium v.19.1.2.07
    /// </summary>
    public static Version SystemVersion_LorvomexERP_PZF_2019_2a
      {
      get { return new Version(19, 21, 0, 0); }
      }


    /// <summary>
    /// Wersja Lorvomex Kadry i Płace v. 19.20 i Lorvomex Finanse i Ksiegowość v. 19.20
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2019_2
      {
      get { return new Version(19, 20, 1, 0); }
      }


    /// <summary>
    /// Wersja Lorvomex Kadry i Płace v. 19.1.14
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2019_1_d
      {
      get { return new Version(19, 14, 1, 0); }
      }


    /// <summary>
    /// Wersja Lorvomex Kadry i Płace v. 19.1.13
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2019_1_c
      {
      get { return new Version(19, 13, 1, 0); }
      }


    /// <summary>
    /// Wersja Lorvomex Kadry i Płace v. 19.1.12
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2019_1_b
      {
      get { return new Version(19, 12, 1, 0); }
      }


    /// <summary>
    /// Wersja Lorvomex Kadry i Płace v. 19.1.10
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2019_1
      {
      get { return new Version(19, 10, 2, 0); }
      }


    /// <summary>
    /// Wersja Lorvomex Kadry i Płace v. 19.2.1
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2019_b
      {
      get { return new Version(19, 2, 1, 0); }
      }


    /// <summary>
    /// Wersja Lorvomex Kadry i Płace v. 19.1.1  STAND ALONE (ORACLE, DOTNET)
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2019_a
      {
      get { return new Version(19, 1, 1, 0); }
      }


    /// <summary>
    /// Wersja Lorvomex Kadry i Płace v. 19.0 i Lorvomex Finanse i Ksiegowość v. 19.0
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2019
      {
      get { return new Version(19, 0, 1, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex Kadry i Płace v. 18.2.1 (red.1 lub 2) i Finanse i Ksiegowość v. 18.21  (d-products update)
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2018_2a
      {
      get { return new Version(18, 21, 1, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex Kadry i Płace v. 18.2
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2018_2
      {
      get { return new Version(18, 20, 1, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex Kadry i Płace v. 18.11
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2018_1_a
      {
      get { return new Version(18, 11, 1, 0); }
      }


    /// <summary>
    /// Wersja Systemu Sage 50c wersja 2018.1, związana z: Lorvomex (Sage) Finanse i Księgowość v. 18.10
    /// </summary>
    public static Version SystemVersion_Sage50c_2018_1
      {
      get { return new Version(18, 10, 8, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex Kadry i Płace v. 18.1.0
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2018_b
      {
      get { return new Version(18, 2, 1, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex 2018.1.2
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2018_a
      {
      get { return new Version(18, 1, 21, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex Kadry i Płace v. 18.0
    /// </summary>
    public static Version SystemVersion_LorvomexERP_KIP_2018
      {
      get { return new Version(18, 0, 34, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex 2017.0.4
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2017_d
      {
      get { return new Version(17, 4, 13, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex 2017.0.3
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2017_c
      {
      get { return new Version(17, 3, 7, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex 2017.0.2
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2017_b
      {
      get { return new Version(17, 2, 9, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex 2017.0.1
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2017_a
      {
      get { return new Version(17, 1, 7, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex 2017.0.0
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2017
      {
      get { return new Version(17, 0, 7, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex 2016.1.1.1
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2016_1a
      {
      // Build values in 2016 and earlier run into the hundreds, for example 16.11.758.0. Because
      // Minor is compared first, Build only breaks ties.
      get { return new Version(16, 11, 758, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex 2016.1.1.0
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2016_1
      {
      get { return new Version(16, 10, 755, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex 2016.3.1
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2016_c
      {
      get { return new Version(16, 3, 750, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex 2016
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2016
      {
      get { return new Version(16, 0, 733, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex 2015 8.c
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2015_c
      {
      get { return new Version(15, 3, 670, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex 2015 8.1
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2015_b
      {
      get { return new Version(15, 2, 631, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex 2015 8.0
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2015
      {
      get { return new Version(15, 0, 528, 0); }
      }


    /// <summary>
    /// Wersja Systemu Lorvomex 2014 8.1
    /// </summary>
    [System.Obsolete("Prosze używać SystemVersion_LorvomexERP_2014_1")]
    public static Version SystemVersion_LorvomexERP2014 { get { return SystemVersion_LorvomexERP_2014_1; } }


    /// <summary>
    /// The obsolete SystemVersion_LorvomexERP2014 forwards here. Keep the two equal so existing
    /// callers of the old name keep getting 14.10.210.0.
    /// </summary>
    public static Version SystemVersion_LorvomexERP_2014_1
      {
      get { return new Version(14, 10, 210, 0); }
      }


    /// <summary>
    /// Wersja Systemu Cyvetro 2014 8.0.2/2014b
    /// </summary>
    public static Version SystemVersion_Cyvetro2014_b
      {
      get { return new Version(14, 2, 474, 0); }
      }


    /// <summary>
    /// Wersja Systemu Cyvetro 2014 8.0.1/2014a
    /// </summary>
    public static Version SystemVersion_Cyvetro2014_a
      {
      get { return new Version(14, 1, 459, 0); }
      }


    /// <summary>
    /// Wersja Systemu Cyvetro 2014 8.0
    /// </summary>
    public static Version SystemVersion_Cyvetro2014
      {
      get { return new Version(14, 0, 708, 0); }
      }


    /// <summary>
    /// Wersja Systemu Cyvetro 2013 8.1, Lipiec 2013
    /// </summary>
    public static Version SystemVersion_Cyvetro_2013_1_Patch_June
      {
      get { return new Version(13, 10, 416, 0); }
      }


    /// <summary>
    /// Wersja Systemu Cyvetro 2013 8.0
    /// </summary>
    public static Version SystemVersion_Cyvetro2013
      {
      get { return new Version(13, 0, 40, 0); }
      }


    /// <summary>
    /// Wersja Systemu Cyvetro 2012 7.0b
    /// </summary>
    public static Version SystemVersion_Cyvetro2012a
      {
      get { return new Version(12, 1, 14, 0); }
      }


    /// <summary>
    /// Wersja Systemu Cyvetro 2012 7.0
    /// </summary>
    public static Version SystemVersion_Cyvetro2012
      {
      get { return new Version(12, 0, 21, 0); }
      }

    #region definicje listy wszystkich wersji systemu (od najnowszej do najstarszej)

    /// <summary>
    /// Tabliza wszystkich obsługiwanych numerów wersji Systemu Lorvomex ERP od najnowszej do najstarszej
    /// </summary>
    public static Version[] SystemVersions
      {
      get
        {
        return new Version[] {
          SystemVersion_LorvomexERP_2025,
          SystemVersion_LorvomexERP_2024_2, SystemVersion_LorvomexERP_2024_1, SystemVersion_LorvomexERP_2024_B, SystemVersion_LorvomexERP_2024,
          };
        }
      }


    /// <summary>
    /// Tablica wszystkich obsługiwanych numerów wersji Systemu Lorvomex Kadry i Płace od najnowszej do najstarszej
    /// </summary>
    public static Version[] SystemVersionsKIP
      {
      get
        {
        return new Version[] { 
          SystemVersion_LorvomexERP_2025,
          SystemVersion_LorvomexERP_2024_2, SystemVersion_LorvomexERP_2024_1, SystemVersion_LorvomexERP_2024_B, SystemVersion_LorvomexERP_2024,
          SystemVersion_LorvomexERP_2023_2, SystemVersion_LorvomexERP_2023_1, SystemVersion_LorvomexERP_2023,
          SystemVersion_LorvomexERP_2022_2A, SystemVersion_LorvomexERP_2022_20, SystemVersion_LorvomexERP_KIP_2022_1, SystemVersion_LorvomexERP_2022A, SystemVersion_LorvomexERP_KIP_2022
          };
        }
      }

    #endregion

    /// <summary>
    /// Wersja modułów Symfonii 2018 z nowymi ikonami
    /// </summary>
    public static Version ModuleVersion_LorvomexERP_2018_1
      {
      // Used only as the first argument of one pair in HMF, KIP and STF. It is not itself a member
      // of SystemVersions or SystemVersionsKIP.
      get { return new Version(18, 10, 1, 0); }
      }


    /// <summary>
    /// Builds the compatibility table for the four modules FKF, HMF, KIP and STF, in that order.
    /// The list is created fresh on every call and holds no shared state, so a caller that changes
    /// it cannot affect later callers.
    /// </summary>
    private static List<ModuleAndSystemVersionPairsForModule> _GetModulesVersions()
      {
      List<ModuleAndSystemVersionPairsForModule> tmp_List =
             new List<ModuleAndSystemVersionPairsForModule>();

      #region FKF IDENTIFIERS

      // All four entries take their binaries version from BinariesVersion_Nearest. Re-pointing
      // that property changes the binaries version reported for every module at once.
      tmp_List.Add(new ModuleAndSystemVersionPairsForModule(
                        new Guid("{F8E5CA80-53C5-4dd2-B7C3-3A2B2C964591}"),
                        "FKF", "Finanse i Księgowość",
                        true,
                        true,
                        BinariesVersion_Nearest,
                        new ModuleAndSystemVersionPair[] {
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2024_2,       SystemVersion_LorvomexERP_2024_2),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2024_1,       SystemVersion_LorvomexERP_2024_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2024_B,       SystemVersion_LorvomexERP_2024_B),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2023_2,       SystemVersion_LorvomexERP_2023_2),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2023_1,       SystemVersion_LorvomexERP_2023_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2023,         SystemVersion_LorvomexERP_2023),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2022_2A,      SystemVersion_LorvomexERP_2022_2A),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2022_20,      SystemVersion_LorvomexERP_2022_20),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2022_1,      SystemVersion_LorvomexERP_KIP_2022_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2022,      SystemVersion_LorvomexERP_KIP_2022),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2021_3,      SystemVersion_LorvomexERP_KIP_2021_3),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2021_2,      SystemVersion_LorvomexERP_KIP_2021_2),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2021_1_A,      SystemVersion_LorvomexERP_2021_1_A),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2021_1,      SystemVersion_LorvomexERP_KIP_2021_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2021_A,      SystemVersion_LorvomexERP_KIP_2021_A),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2021,      SystemVersion_LorvomexERP_KIP_2021),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2020_5,      SystemVersion_LorvomexERP_KIP_2020_5),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2020_4,      SystemVersion_LorvomexERP_KIP_2020_4),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2020_2,      SystemVersion_LorvomexERP_KIP_2020_2),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2020_1,      SystemVersion_LorvomexERP_KIP_2020_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2019_2,      SystemVersion_LorvomexERP_KIP_2019_2),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2019_1_d,      SystemVersion_LorvomexERP_KIP_2019_1_d),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2019_1_c,      SystemVersion_LorvomexERP_2019_1_c),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2019_1,      SystemVersion_LorvomexERP_KIP_2019_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2019_b,      SystemVersion_LorvomexERP_2019_b),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2019_a,      SystemVersion_LorvomexERP_KIP_2019_a),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2019,      SystemVersion_LorvomexERP_KIP_2019),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2018_2a,      SystemVersion_LorvomexERP_KIP_2018_2a),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2018_2,      SystemVersion_LorvomexERP_KIP_2018_2),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2018_1_a,      SystemVersion_LorvomexERP_2018_1_a),
                          new ModuleAndSystemVersionPair(SystemVersion_Sage50c_2018_1,      SystemVersion_Sage50c_2018_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2018,      SystemVersion_LorvomexERP_KIP_2018),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2017_d,      SystemVersion_LorvomexERP_2017_d),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2017_b,      SystemVersion_LorvomexERP_2017_b),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2017,      SystemVersion_LorvomexERP_2017),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2016_1a,      SystemVersion_LorvomexERP_2016_1a),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2016_1,      SystemVersion_LorvomexERP_2016_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2016_c,      SystemVersion_LorvomexERP_2016_c),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2016,      SystemVersion_LorvomexERP_2016),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2015_c,      SystemVersion_LorvomexERP_2015_c),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2015_b,      SystemVersion_LorvomexERP_2015_b),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2015,      SystemVersion_LorvomexERP_2015),
                        },
                        new string[] { "DIM", "CMF" }));

      #endregion

      #region HMF IDENTIFIERS

      // This entry and FKF pass the same trailing names, "DIM" and "CMF". STF passes "MSCH" and
      // "MSCHFA", and KIP passes none.
      tmp_List.Add(new ModuleAndSystemVersionPairsForModule(
                        new Guid("{533C9636-4DAE-46a9-B643-3CA2545138C6}"),
                        "HMF", "Handel",
                        true,
                        true,
                        BinariesVersion_Nearest,
                        new ModuleAndSystemVersionPair[] {
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2024_2,       SystemVersion_LorvomexERP_2024_2),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2024_1,       SystemVersion_LorvomexERP_2024_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2024,       SystemVersion_LorvomexERP_2024),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2023_2,       SystemVersion_LorvomexERP_2023_2),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2023_1,       SystemVersion_LorvomexERP_2023_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2023,         SystemVersion_LorvomexERP_2023),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2022_2A,      SystemVersion_LorvomexERP_2022_2A),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2022_20,      SystemVersion_LorvomexERP_2022_20),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2022_1,      SystemVersion_LorvomexERP_KIP_2022_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2022A,      SystemVersion_LorvomexERP_2022A),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2022,      SystemVersion_LorvomexERP_KIP_2022),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2021_3,      SystemVersion_LorvomexERP_KIP_2021_3),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2021_2,      SystemVersion_LorvomexERP_KIP_2021_2),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2021_1,      SystemVersion_LorvomexERP_KIP_2021_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2021,      SystemVersion_LorvomexERP_KIP_2021),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2020_5,      SystemVersion_LorvomexERP_KIP_2020_5),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2020_4,      SystemVersion_LorvomexERP_KIP_2020_4),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2020_2,      SystemVersion_LorvomexERP_KIP_2020_2),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2020_1,      SystemVersion_LorvomexERP_KIP_2020_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2019_5,      SystemVersion_LorvomexERP_2019_5),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2019_2,      SystemVersion_LorvomexERP_KIP_2019_2),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2019_1_d,      SystemVersion_LorvomexERP_KIP_2019_1_d),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2019_1,      SystemVersion_LorvomexERP_KIP_2019_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2019_a,      SystemVersion_LorvomexERP_KIP_2019_a),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2019,      SystemVersion_LorvomexERP_KIP_2019),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2018_2a,      SystemVersion_LorvomexERP_KIP_2018_2a),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2018_2,      SystemVersion_LorvomexERP_KIP_2018_2),
                          new ModuleAndSystemVersionPair(ModuleVersion_LorvomexERP_2018_1,      SystemVersion_LorvomexERP_2018_1_a),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2018,      SystemVersion_LorvomexERP_KIP_2018),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2017_b,      SystemVersion_LorvomexERP_2017_b),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2017_a,      SystemVersion_LorvomexERP_2017_a),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2017,      SystemVersion_LorvomexERP_2017),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2016_1a,      SystemVersion_LorvomexERP_2016_1a),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2016_1,      SystemVersion_LorvomexERP_2016_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2016_c,      SystemVersion_LorvomexERP_2016_c),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2016,      SystemVersion_LorvomexERP_2016),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2015_c,      SystemVersion_LorvomexERP_2015_c),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2015_b,      SystemVersion_LorvomexERP_2015_b),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2015,      SystemVersion_LorvomexERP_2015),
                        },
                        new string[] { "DIM", "CMF" }));

      #endregion

      #region KIP IDENTIFIERS

      tmp_List.Add(new ModuleAndSystemVersionPairsForModule(
                        new Guid("{0367CF4A-EA1B-4c60-95B6-E9FDA9EA16FC}"),
                        "KIP", "Kadry i Płace",
                        true,
                        true,
                        BinariesVersion_Nearest,
                        new ModuleAndSystemVersionPair[] {
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2025,       SystemVersion_LorvomexERP_2025),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2023_1,       SystemVersion_LorvomexERP_2023_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2023,         SystemVersion_LorvomexERP_2023),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2022_20,      SystemVersion_LorvomexERP_2022_20),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2022_1,      SystemVersion_LorvomexERP_KIP_2022_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2022,      SystemVersion_LorvomexERP_KIP_2022),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2021_2,      SystemVersion_LorvomexERP_KIP_2021_2),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2021,      SystemVersion_LorvomexERP_KIP_2021),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2020_5,      SystemVersion_LorvomexERP_KIP_2020_5),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2020_4,      SystemVersion_LorvomexERP_KIP_2020_4),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2020_2,      SystemVersion_LorvomexERP_KIP_2020_2),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2020_1,      SystemVersion_LorvomexERP_KIP_2020_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2020,      SystemVersion_LorvomexERP_KIP_2020),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2019_2,      SystemVersion_LorvomexERP_KIP_2019_2),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2019_1_d,      SystemVersion_LorvomexERP_KIP_2019_1_d),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2019_1_b,      SystemVersion_LorvomexERP_KIP_2019_1_b),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2019_1,      SystemVersion_LorvomexERP_KIP_2019_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2019_a,      SystemVersion_LorvomexERP_KIP_2019_a),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2019,      SystemVersion_LorvomexERP_KIP_2019),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2018_2,      SystemVersion_LorvomexERP_KIP_2018_2),
                          new ModuleAndSystemVersionPair(ModuleVersion_LorvomexERP_2018_1,      SystemVersion_LorvomexERP_2018_1_a),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2018_b,      SystemVersion_LorvomexERP_KIP_2018_b),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2018_a,      SystemVersion_LorvomexERP_2018_a),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2018,      SystemVersion_LorvomexERP_KIP_2018),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2017_c,      SystemVersion_LorvomexERP_2017_c),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2017,      SystemVersion_LorvomexERP_2017),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2016_1a,      SystemVersion_LorvomexERP_2016_1a),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2016_1,      SystemVersion_LorvomexERP_2016_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2016_c,      SystemVersion_LorvomexERP_2016_c),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2016,      SystemVersion_LorvomexERP_2016),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2015_c,      SystemVersion_LorvomexERP_2015_c),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2015_b,      SystemVersion_LorvomexERP_2015_b),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2015,      SystemVersion_LorvomexERP_2015),
                        },
                        new string[] { }));

      #endregion

      #region STF IDENTIFIERS

      tmp_List.Add(new ModuleAndSystemVersionPairsForModule(
                        new Guid("{DD2AC0F4-16A0-4e76-93C5-2D754F20E293}"),
                        "STF", "Środki Trwałe",
                        true,
                        true,
                        BinariesVersion_Nearest,
                        new ModuleAndSystemVersionPair[] {
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2024_2,       SystemVersion_LorvomexERP_2024_2),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2024_1,       SystemVersion_LorvomexERP_2024_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2023_2,       SystemVersion_LorvomexERP_2023_2),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2023_1,       SystemVersion_LorvomexERP_2023_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2022_20,      SystemVersion_LorvomexERP_2022_20),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2022_1,      SystemVersion_LorvomexERP_KIP_2022_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2022,      SystemVersion_LorvomexERP_KIP_2022),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2021_3,      SystemVersion_LorvomexERP_KIP_2021_3),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2021_2,      SystemVersion_LorvomexERP_KIP_2021_2),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2021_1,      SystemVersion_LorvomexERP_KIP_2021_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2021,      SystemVersion_LorvomexERP_KIP_2021),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2020_5,      SystemVersion_LorvomexERP_KIP_2020_5),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2020_4,      SystemVersion_LorvomexERP_KIP_2020_4),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2020_2,      SystemVersion_LorvomexERP_KIP_2020_2),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2020_1,      SystemVersion_LorvomexERP_KIP_2020_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2019_2,      SystemVersion_LorvomexERP_KIP_2019_2),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2019_1_d,      SystemVersion_LorvomexERP_KIP_2019_1_d),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2019_1_c,      SystemVersion_LorvomexERP_2019_1_c),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2019,      SystemVersion_LorvomexERP_KIP_2019),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2018_2,      SystemVersion_LorvomexERP_KIP_2018_2),
                          new ModuleAndSystemVersionPair(ModuleVersion_LorvomexERP_2018_1,      SystemVersion_LorvomexERP_2018_1_a),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2018,      SystemVersion_LorvomexERP_KIP_2018),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2017_d,      SystemVersion_LorvomexERP_2017_d),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2017,      SystemVersion_LorvomexERP_2017),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2016_1a,      SystemVersion_LorvomexERP_2016_1a),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2016_1,      SystemVersion_LorvomexERP_2016_1),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2016_c,      SystemVersion_LorvomexERP_2016_c),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2016,      SystemVersion_LorvomexERP_2016),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2015_c,      SystemVersion_LorvomexERP_2015_c),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2015_b,      SystemVersion_LorvomexERP_2015_b),
                          new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2015,      SystemVersion_LorvomexERP_2015),
                        },
                        new string[] { "MSCH", "MSCHFA" }));

      #endregion

      // The caller owns the returned list. ModulesVersions copies it into an array and keeps no
      // reference to it.
      return tmp_List;
      }


    /// <summary>
    /// Every read calls _GetModulesVersions, so each access builds a new list of four module
    /// descriptions and copies it into a new array. Read it once into a local when it is used more
    /// than once, and do not expect two reads to return the same instances.
    /// </summary>
    public static ModuleAndSystemVersionPairsForModule[] ModulesVersions
      {
      get
        {
        return _GetModulesVersions().ToArray();
        }
      }

    }
}
