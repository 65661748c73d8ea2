using System;
using Lorvomex.Common.Defs.Interfaces;

namespace Lorvomex.Common.Defs
{
  /// <summary>
  /// Effective permission class
  /// </summary>
  [Serializable]
  public class STEEffPerm : ISTEffPerm 
  {
    /// <summary>
    /// Plain data record; every field is a public settable property with no checks.
    /// </summary>
    public int Id { get; set; }
    public int OperId { get; set; }
    public int SetId { get; set; }
    /// <summary>
    /// USER_
    /// </summary>
    public int UserId { get; set; }
    /// <summary>
    /// GROUP_ID
    /// </summary>
    public int GroupId{ get; set; }
    /// <summary>
    /// ROLE_ID
    /// </summary>
    public int RoleId { get; set; }
    /// <summary>
    /// ELEMENT_ID
    /// </summary>
    public int ElementId { get; set; }
    /// <summary>
    /// ID jednostki organizacyjnej
    /// FK: SENT_ASPROVIDER_AU.AU_ID
    /// </summary>
    public int AUId { get; set; }
    /// <summary>
    /// GUID komunikatu
    /// </summary>
    public Guid Guid { get; set; }
    /// <summary>
    /// Data końca ważności pozwolenia
    /// </summary>
    public DateTime ActiveTo { get; set; }
    /// <summary>
    /// Data początku ważności pozwolenia
    /// </summary>    
    public DateTime ActiveFrom { get; set; }
    public DateTime St_last_modified { get; set; }
  }
}
