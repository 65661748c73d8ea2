using System;

namespace Lorvomex.Common.Defs
{
  /// <summary>
  /// 用于数据集指定参数的属性（数据集参数）
  /// </summary>
  /// <remarks>
  /// <para>
  /// 描述参数名称以提供数据集所需的参数，该类的实例包含描述参数的名称为 <see cref="DaltedorDataSupplierParametersAttribute.PropertyNames"/>的集合.  </para>
  /// <para>
  /// <see cref="DaltedorDataSupplierParametersAttribute"/> 可以多次指定 （ <see cref="AttributeUsageAttribute.AllowMultiple"/> =<c>true</c>）  它也是一个被继承的属性（ <see cref="AttributeUsageAttribute.Inherited"/> =<c>true</c>）.
  /// </para> 
  /// </remarks>
  [AttributeUsage(
    AttributeTargets.Class,
    AllowMultiple = true,
    Inherited = true)]
  public class DaltedorDataSupplierParametersAttribute : Attribute, IDaltedorPropertyNamesAttribute
  {
    /// <summary>
    /// 构造属性 
    /// </summary>
    /// <param name="propertyNames">
    /// 类型为 <see cref="String"/> 的数组，包含数据集需要传参的参数名集合.
    /// </param>
    public DaltedorDataSupplierParametersAttribute(params string[] propertyNames) : base()
    {
      // With no arguments, params yields an empty array. An explicit null is stored as null.
      m_PropertyNames = propertyNames;
    }

    private string[] m_PropertyNames;

    /// <summary>
    /// 获取包含参数集的字符串数组
    /// </summary>
    public string[] PropertyNames
    {
      // Returns the stored array itself, so a caller changing its elements changes what the
      // attribute reports.
      get { return m_PropertyNames; }
    }
  }
}
