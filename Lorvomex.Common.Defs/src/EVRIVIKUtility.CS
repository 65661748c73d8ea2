namespace Lorvomex.Common.Defs
{
  using System;
  using System.Data;
  using System.Net.Sockets;
  using System.Text;
  using System.IO;
  using System.Runtime.Serialization;
  using System.Xml;
  using System.Reflection;
  using System.Threading;
  using System.Collections;
  using System.Diagnostics;
  using System.Collections.Generic;
  using System.Transactions;

  /// <summary>
  /// Zestaw metod pomocniczych używanych w EVRIVIK
  /// </summary>
  public static class EVRIVIKUtility
  {
    /// <summary>
    /// Returns the core version used to build the EVRIVIK Core library.
    /// </summary>
    /// <returns>The core version as stored in assembly information.</returns>
    public static System.Version GetCoreVersion()
    {
      return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
    }

    /// <summary>
    /// Method that gets string from System.Version
    /// </summary>
    /// <param name="ver">Instance of System.Version to get information from</param>
    /// <returns>String representation of System.Version</returns>
    public static string GetReadableVersion(System.Version ver)
    {
      string result = string.Empty;
      if (ver == null)
      {
        return result;
      }

      // Rok compilacji
      result += (ver.Major + 2000).ToString();

      // Kwartał kompilacji (Wersja pośrednia: a, b, c, itd.)
      if (ver.Minor > 0)
      {
        // Kwartał wydania/rozwoju oprogram.
        int qq = ver.Minor / 10;
        if (qq > 0)
        {
          result += "." + qq.ToString();
        }

        // Wersja pośrednia
        int uu = ver.Minor % 10;
        if (uu > 0)
        {
          result += "." + ((char)(97 + uu - 1)).ToString();
        }
      }

      return result;
    }

    /// <summary>
    /// Zapisuje strumień do tablicy.
    /// </summary>
    /// <param name="stream">Strumień do odczytu.</param>
    /// <returns>Tablica z danymi.</returns>
    public static byte[] StreamToArray(Stream stream)
    {
      byte[] array = new byte[stream.Length];
      StreamToArray(stream, ref array, 0);
      return array;
    }

    /// <summary>
    /// Zapisuje strumień do tablicy.
    /// </summary>
    /// <param name="stream">Strumien do zapisu.</param>
    /// <param name="array">Tablica z której ma zostac odczytany strumień.</param>
    /// <param name="position">Pozycja ostatniego zapisu.</param>
    public static void StreamToArray(Stream stream, ref byte[] array, int position)
    {
      stream.Read(array, position, (int)stream.Length);
    }

    /// <summary>
    /// Zapisuje tablicę do strumienia.
    /// </summary>
    /// <param name="array">Tablica z której ma być zapisany strumień - nie może być nullem.</param>
    /// <param name="stream">Strumien w którym ma zostać zapisana tablica - nie może być nullem.</param>
    public static void ArrayToStream(byte[] array, System.IO.Stream stream)
    {
      stream.Write(array, 0, array.Length);
    }

    /// <summary>
    /// Zapisuje dane z tablicy do strumienia.
    /// </summary>
    /// <param name="data">Tablica z danymi.</param>
    /// <param name="stream">Strumień do którego zapisane zostaną dane.</param>
    public static void CopyStream(byte[] data, System.IO.Stream stream)
    {
      stream.Write(data, 0, data.Length);
    }

    /// <summary>
    /// Porównuje dwa stringi.
    /// </summary>
    /// <param name="strA">Napis do porównania.</param>
    /// <param name="strB">Napis do porównania.</param>
    /// <returns>0 gdy równe, &gt;0 gdy strA&gt;strB, &lt;0 gdy strA&lt;strB.</returns>
    public static int SafeCompare(IComparable strA, IComparable strB)
    {
      if (strA != null)
      {
        return strA.CompareTo(strB);
      }

      if (strB != null)
      {
        return strB.CompareTo(strA);
      }

      return 0;
    }

    /// <summary>
    /// Zapisuje dane z jednego strumienia do drugiego.
    /// </summary>
    /// <param name="input">Strumień zawierający dane.</param>
    /// <param name="output">Strumień docelowy.</param>
    /// <remarks>Jeśli parametr <paramref name="input"/>, <paramref name="output"/> wynosi null to metoda nie wykona żadnej akcji.
    /// W przypadku gdy strumień <paramref name="input"/> ma opcję <code>CanSeek</code> ustawioną na true oraz <code>Length</code> ustawione na 0,
    /// to wówczas metoda równierz nie wykona żadnej akcji.</remarks>
    public static void CopyStream(Stream input, Stream output)
    {
      // do nothing if no source is available
      if (input == null || output == null)
      {
        return;
      }

      if (input.CanSeek && input.Length == 0)
      {
        return;
      }

      byte[] readBuffer = new byte[512];              // Hardcoded

      int sizeRead = 0;
      do
      {
        sizeRead = input.Read(readBuffer, 0, readBuffer.Length);
        output.Write(readBuffer, 0, sizeRead);
      }
      while (sizeRead > 0);
    }

    /// <summary>
    /// Zwraca unikalny ciąg znakow w oparciu o Guid
    /// </summary>
    public static string UniqueStringId
    {
      get { return System.Guid.NewGuid().ToString("N"); }
    }

    /// <summary>
    /// FormatString, generalnie opakowuje string.format.
    /// Jeśli string format zawiera niedopasowane wstawki, to zwraca nie formatowany ciąg.
    /// </summary>
    public static string FormatString(this string s, params object[] p)
    {
      string result = s;
      try
      {
        result = string.Format(s, p);
      }
      catch (Exception) { }
      return result;
    }

    /// <summary>
    /// Serializes Enumerable collection of objects to xml element.
    /// </summary>
    /// <param name="enumerable">Enumerable collection object</param>
    /// <param name="name">Name of root element</param>
    /// <param name="encrypt">if true xml is encrypted</param>
    /// <returns>Root element xml string</returns>
    public static string StoreXMLElement(IEnumerable enumerable, string name, bool encrypt)
    {
      StringBuilder sb = new StringBuilder(200);

      IFormatter formatter;
      IResult res = FFormatter.GetBinaryFormatter(out formatter);
      if (res.Error)
      {
        throw new EVRIVIKUtilityException(PublicResources.ExceptionCannotGetFormatter);
      }

      using (MemoryStream memStream = new MemoryStream())
      {
        sb.AppendFormat("<{0}>", name);

        try
        {
          foreach (var item in enumerable)
          {
            if (item == null)
              continue;

            memStream.Seek(0, SeekOrigin.Begin);
            formatter.Serialize(memStream, item);
            sb.AppendFormat("<value>{0}</value>", Convert.ToBase64String(memStream.ToArray()));
          }
        }
        finally
        {
          sb.AppendFormat("</{0}>", name);
        }
      }

      string result = sb.ToString();
      if (encrypt)
      {
        Verify(FCrypt.Symmetric.EncryptString(ref result));
      }

      return result;
    }

    /// <summary>
    /// Loads Enumerable collection of objects from xml element.
    /// </summary>
    /// <param name="xml">Root element xml string</param>
    /// <param name="name">Name of root element</param>
    /// <param name="isEncrypted">if true xml is encrypted</param>
    /// <returns>Enumerable collecion of objects</returns>
    public static IList<object> LoadXMLElement(string xml, string name, bool isEncrypted)
    {
      if (isEncrypted)
      {
        Verify(FCrypt.Symmetric.DecryptString(ref xml));
      }

      IFormatter formatter;
      IResult res = FFormatter.GetBinaryFormatter(out formatter);
      if (res.Error)
      {
        throw new EVRIVIKUtilityException(PublicResources.ExceptionCannotGetFormatter);
      }

      List<object> resultList = new List<object>();
      XmlDocument doc = new XmlDocument();
      doc.XmlResolver = null;
      doc.LoadXml(xml);

      try
      {
        foreach (XmlNode node in doc.SelectNodes("/" + name + "/value"))
        {
          byte[] blob = Convert.FromBase64CharArray(node.InnerText.ToCharArray(), 0, node.InnerText.ToCharArray().Length);

          using (MemoryStream memStream = new MemoryStream(blob))
          {
            memStream.Position = 0;
            object result = formatter.Deserialize(memStream);
            resultList.Add(result);
          }
        }
      }
      catch (Exception) { }

      return resultList;
    }

    /// <summary>
    /// Wywołuje handler. Zwraca IResult z blędami i wynikami wywoływania.
    /// </summary>
    [Obsolete("Używaj 'HandlerInvoker.Invoke'")]
    [ObsoleteFrom("10.2.6.0")]
    public static IResult InvokeIResultHandler<T>(T h, params object[] p)
    {
      return HandlersInvoker.Invoke<T>(h, p);
    }

    public static bool Verify(IResult result, bool throwOnError)
    {
      if (result.Error)
      {
        if (throwOnError)
        {
          throw new BadResultException(result);
        }
      }

      return result.Success;
    }

    /// <summary>
    /// Sprawdza wynik metodą Verify, w przypadku błędu rzuca wyjątek.
    /// </summary>
    /// <param name="result"> Oiekt klasy IRessult </param>
    /// <returns> Zwraca przekazany obiekt</returns>
    public static IResult Verify(IResult result)
    {
      Verify(result, true);

      return result;
    }

    /// <summary>
    /// Czeka aż wszystkie tasty w resultcie się zakończą
    /// </summary>
    /// <param name="resultToWaitFor">Wynik operacji</param>
    /// <param name="timeout">Dopuszczalny maksymalny czas wykonania asynchroniczych tasków</param>
    /// <remarks>
    /// Czeka aż wszystkie tasty w resultcie się zakończą
    /// </remarks>
    public static IResult WaitForAsync(IResult resultToWaitFor, TimeSpan timeout)
    {
      CResult result = EVRIVIKParamsValidator.Validate(
        "WaitForAsync",
        new CParamValidator("resultToWaitFor", resultToWaitFor));

      if (!result)
      {
        return result;
      }

      try
      {
        List<IAsyncResult> lista = new List<IAsyncResult>();
        List<WaitHandle> asyncHnd = new List<WaitHandle>();
        foreach (KeyValuePair<string, object> item in resultToWaitFor.ResultData)
        {
          if (item.Value is IAsyncResult)
          {
            IAsyncResult h = (IAsyncResult)item.Value;
            lista.Add(h);
            asyncHnd.Add(h.AsyncWaitHandle);
          }
        }

        if (asyncHnd.Count > 0)
        {
          if (!WaitHandle.WaitAll(asyncHnd.ToArray(), timeout))
          {
            result.Add(new EVRIVIKTimeoutException("WaitForAsync"));
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }

    /// <summary>
    /// Czeka na asynchroniczne wyniki
    /// </summary>
    /// <param name="asyncResults">Obiekt kolekcji wyników asynchronicznych</param>
    /// <param name="timeout">Czas oczekiwania na wynik asynchroniczny</param>
    /// <returns>IResult z rezultatem (Error=TimeoutException)</returns>
    public static IResult WaitForAsync(TransScopeAsyncResults asyncResults, TimeSpan timeout)
    {
      CResult result = EVRIVIKParamsValidator.Validate(
        "WaitForAsync",
        new CParamValidator("asyncResults", asyncResults));

      if (!result)
      {
        return result;
      }

      try
      {
        DateTime start = DateTime.Now;
        DateTime timeEnd = start + timeout;
        foreach (KeyValuePair<object, IAsyncResult> h in asyncResults)
        {
          if (!h.Value.IsCompleted)
          {
            TimeSpan t = timeEnd - DateTime.Now;
            if (t.Ticks < 0)
            {
              result.Add(new EVRIVIKTimeoutException(Resources.TimeoutWaitingFor + h.Key.ToString()));
              return result;
            }
            else
            {
              if (!h.Value.AsyncWaitHandle.WaitOne(t))
              {
                result.Add(new EVRIVIKTimeoutException(Resources.TimeoutWaitingFor + h.Key.ToString()));
                return result;
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }

    /// <summary>
    /// Czeka na nieskończnie długi okres, aż wszystkie semafory ulegną sygnalizacji.
    /// </summary>
    /// <param name="waitFor">Kolekcja semaforów na które ma zaczekać.</param>
    /// <returns>Zwraca wartość true, jeśli nie nastąpi timeout wewnątrz żadnego ze semaforów.</returns>
    public static bool WaitAll(IEnumerable<WaitHandle> waitFor)
    {
      foreach (WaitHandle w in waitFor)
      {
        if (!w.WaitOne())
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Czeka na semafory.
    /// </summary>
    /// <param name="waitFor">Kolekcja semaforów na które ma zaczekać.</param>
    /// <param name="timeout">Maksymalny okres na wszystkie semafory.</param>
    /// <returns>Zwraca wartość true enumerable.Count jeżeli żaden z semafor nie ulegnie timeoutowi.</returns>
    public static bool WaitAll(IEnumerable<WaitHandle> waitFor, TimeSpan timeout)
    {
      Stopwatch sw = new Stopwatch();
      try
      {
        foreach (WaitHandle w in waitFor)
        {
          sw.Reset();
          sw.Start();
          if (!w.WaitOne(timeout))
          {
            return false;
          }

          timeout -= sw.Elapsed;
          if (timeout <= TimeSpan.Zero)
          {
            return false;
          }
          sw.Stop();
        }
      }
      finally
      {
        sw.Stop();
      }

      return true;
    }

    /// <summary>
    ///  Modyfikuje niepoprawne znaki do prawidłowych.
    /// </summary>
    /// <param name="partsOfFileName">Łączy wyrażenia.</param>
    /// <returns>Zwraca modyfikowany napis.</returns>
    internal static string CorrectFileName(params string[] partsOfFileName)
    {
      var builder = new StringBuilder();
      foreach (var s in partsOfFileName)
      {
        builder.Append(s);
      }

      var invalidFileChars = Path.GetInvalidFileNameChars();
      foreach (char c in invalidFileChars)
      {
        builder.Replace(c, '_');
      }
      return builder.ToString();
    }

    /// <summary>
    /// Ustawia wartość kolumny.
    /// </summary>
    /// <param name="dr">Element wiersza.</param>
    /// <param name="dc">Kolumna.</param>
    /// <param name="ob">Wartość obiektu.</param>
    public static void SetDataRowValue(DataRow dr, DataColumn dc, object ob)
    {
      if (dc.DataType == typeof(string) && ob is string)
      {
        string s = ob as string;
        if (s.Length > dc.MaxLength && dc.MaxLength > 0)
        {
          s = s.Substring(0, dc.MaxLength);
        }
        dr[dc] = s;
      }
      else if (ob == null)
      {
        if (dc.AllowDBNull)
          dr[dc] = DBNull.Value;
      }
      else
      {
        dr[dc] = ob;
      }
    }

    /// <summary>
    /// Metody pomocnicze do generowania komunikatów błędów
    /// </summary>
    public static class Messages
    {
      /// <summary>
      /// Zwraca komunikat dla SocketError za pomocą lokalizowalnych stringów
      /// </summary>
      public static string GetSocketErrorMessage(SocketError error)
      {
        switch (error)
        {
          case SocketError.ConnectionRefused:
            return Resources.ERR_SOCKET_SERVER_REFUSES_CONNECTION;
          case SocketError.AccessDenied:
            return Resources.ERR_SOCKET_ACCESS_DENIED;
          case SocketError.TryAgain:
            return Resources.ERR_SOCKET_CANNOT_RESOLVE_TRY_AGAIN;
          case SocketError.ConnectionReset:
            return Resources.ERR_SOCKET_CONNECTION_RESET;
          case SocketError.HostDown:
            return Resources.ERR_SOCKET_HOST_DOWN;
          case SocketError.HostNotFound:
            return Resources.ERR_SOCKET_HOST_NOT_FOUND;
          case SocketError.NetworkDown:
            return Resources.ERR_SOCKET_NETWORK_DOWN;
          case SocketError.NoData:
            return Resources.ERR_SOCKET_NO_DATA;
          case SocketError.SystemNotReady:
            return Resources.ERR_SOCKET_SYSTEM_NOT_READY;
          case SocketError.TimedOut:
            return Resources.ERR_SOCKET_TIMEDOUT;
          case SocketError.TooManyOpenSockets:
            return Resources.ERR_SOCKET_TOO_MANY_OPEN_SOCKETS;
          case SocketError.HostUnreachable:
            return Resources.ERR_SOCKET_UNREACHABLE;
          default:
            return EVRIVIKUtility.FormatString("{0} ({1})", Resources.ERR_SOCKET_ERROR, error);
        }
      }

      /// <summary>
      /// Zwraca string opisuzacy zakres konfiguracji.
      /// </summary>
      /// <param name="scope">Zakres konfiguracji.</param>
      /// <returns>Nazwa zakresu.</returns>
      [Obsolete("Proszę używać FConfig.GetConfigScopeName()")]
      [ObsoleteFrom("15.0.0.0")]
      public static string GetConfigScopeName(ConfigEntryScope scope)
      {
        return FConfig.GetConfigScopeName(scope);
      }
    }
  }
}
