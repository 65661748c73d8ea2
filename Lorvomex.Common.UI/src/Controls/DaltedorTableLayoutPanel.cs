/*
 * A TableLayoutPanel whose fore, back and frame colours are taken from the current DevExpress skin
 * and refreshed whenever the default look and feel changes; the frame is a solid line drawn during
 * non-client painting. Data operations (new, read, write, validate, cancel, change check) and
 * data-view collection are forwarded to the direct child controls that implement the matching
 * interfaces, and their results are combined. Children nested deeper are reached only if a direct
 * child forwards the call in turn.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.LookAndFeel;

using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Engine;

namespace Lorvomex.Common.UI.Controls
{
  /// <summary>
  /// TableLayoutPanel with some additional smart features.
  /// </summary>
  [Browsable( true )]
  [ToolboxItem( true )]
  [ToolboxBitmap( typeof( TableLayoutPanel ) )]
  [DesignTimeVisible( true )]
  public class DaltedorTableLayoutPanel : TableLayoutPanel, IDaltedorCompositeDataControl2, INCPaint, IAmDataViewProvider
  {
    protected Color m_FrameColor;

    [Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [Obsolete( "Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress." )]
    [ObsoleteFrom( "15.0.990.0" )]
    public bool InformAboutColorSchemeChange = false;

    /// <summary>
    /// Shared colour setup; OnLookAndFeelChanged repeats the same three mappings, so the two must
    /// be kept in step.
    /// </summary>
    private void InternalConstruct()
    {
      // No built-in border, so the only frame is the one drawn in OnNonClientAreaPaint.
      this.BorderStyle = BorderStyle.None;
      ForeColor = SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();
      BackColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();
      FrameColor = SystemColors.ActiveBorder.GetDevExpressSkinColorBySystemColor();
      this.DoubleBuffered = true;
    }

    public DaltedorTableLayoutPanel()
      : base()
    {
      InternalConstruct();
      // Subscribes to a static event, which holds a reference to this panel until Dispose removes
      // the handler.
      UserLookAndFeel.Default.StyleChanged += OnLookAndFeelChanged;
    }

    protected override void Dispose( bool disposing )
    {
      if (disposing)
        UserLookAndFeel.Default.StyleChanged -= OnLookAndFeelChanged;
      base.Dispose( disposing );
    }

    private void OnLookAndFeelChanged( object sender, EventArgs e )
    {
      ForeColor = SystemColors.ControlText.GetDevExpressSkinColorBySystemColor();
      BackColor = SystemColors.Control.GetDevExpressSkinColorBySystemColor();
      FrameColor = SystemColors.ActiveBorder.GetDevExpressSkinColorBySystemColor();
    }

    /// <summary>
    /// Hidden from designer serialization, so colours come from the skin at run time instead of
    /// being stored with the form; the default value only affects the designer.
    /// </summary>
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [DefaultValue( typeof( Color ), "235, 236, 239" )]
    public override Color BackColor
    {
      get
      {
        return base.BackColor;
      }
      set
      {
        base.BackColor = value;
      }
    }

    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [DefaultValue( typeof( Color ), "32, 31, 53" )]
    public override Color ForeColor
    {
      get
      {
        return base.ForeColor;
      }
      set
      {
        base.ForeColor = value;
      }
    }

    [DefaultValue( typeof( Color ), "ControlDarkDark" )]
    [Description( "Kolor ramki" )]
    [Category( "Appearance" )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public virtual Color FrameColor
    {
      get
      {
        return m_FrameColor;
      }
      set
      {
        // Invalidating makes a new frame colour show on the next paint.
        m_FrameColor = value;
        Invalidate();
      }
    }

    public void OnNonClientAreaPaint( NonClientPaintEventArgs e )
    {
      // Border frame
      ControlPaint.DrawBorder( e.Graphics, e.Bounds, FrameColor, ButtonBorderStyle.Solid );
    }

    protected override void WndProc( ref Message m )
    {
      // Default processing runs first, so the frame is painted over what the system draws.
      base.WndProc( ref m );

      // WM_NCPAINT
      if ( m.Msg == 0x0085 )
      {
        NcPaint.WmNCPaint( this, ref m );
      }
    }

    #region IAmDataViewProvider Members

    /// <summary>
    /// dataViews starts empty, so callers get a non-null sequence on any failure. Once result
    /// reports failure, later children are still called but their views are no longer collected,
    /// and the final array is assigned only if everything succeeded.
    /// </summary>
    public virtual IResult ProvidedDataViews( out IEnumerable<IAmDataView> dataViews )
    {
      dataViews = new IAmDataView[ 0 ];
      CResult result = EVRIVIKParamsValidator.Validate( "DaltedorUIControl.ProvidedDataViews" );

      try
      {
        List<IAmDataView> views = new List<IAmDataView>();

        foreach ( var control in Controls )
        {
          IAmDataViewProvider dataViewProvider = control as IAmDataViewProvider;

          if ( dataViewProvider != null )
          {
            IEnumerable<IAmDataView> newViews;
            result.Add( dataViewProvider.ProvidedDataViews( out newViews ) );
            if ( result.Success )
              views.AddRange( newViews );
          }
        }

        if ( result.Success )
          dataViews = views.ToArray();
      }
      catch ( Exception exception )
      {
        // The exception is recorded in the result instead of being thrown, and dataViews stays
        // empty.
        result.Add( exception );
      }

      return result;
    }

    #endregion

    #region IDaltedorCompositeDataControl2 Members

    /// <summary>
    /// Przygotowywanie kontrolki ( i potomnych ) do wprowadzenia nowych danych.
    /// </summary>
    /// <param name="newDataParams"></param>
    /// <returns></returns>
    public IResult NewData( NewDataParameters newDataParams )
    {
      CResult result = CResult.New( ControlsResources.NewData );

      // Each direct child implementing IDaltedorCompositeDataControl2 is called in Controls order,
      // and its result is passed to result.Check; ReadData, WriteData, ValidateData and
      // CancelChanges follow the same pattern.
      foreach ( Control control in Controls )
      {
        IDaltedorCompositeDataControl2 ctrl = control as IDaltedorCompositeDataControl2;
        if ( ctrl != null )
          result.Check( ctrl.NewData( newDataParams ) );
      }

      return result;
    }

    public IResult ReadData( ReadDataParameters readParams )
    {
      CResult result = CResult.New( ControlsResources.ReadData );

      foreach ( Control control in Controls )
      {
        IDaltedorCompositeDataControl2 ctrl = control as IDaltedorCompositeDataControl2;
        if ( ctrl != null )
          result.Check( ctrl.ReadData( readParams ) );
      }

      return result;
    }

    public IResult WriteData( WriteDataParameters writeParams )
    {
      CResult result = CResult.New( ControlsResources.WriteData );

      foreach ( Control control in Controls )
      {
        IDaltedorCompositeDataControl2 ctrl = control as IDaltedorCompositeDataControl2;
        if ( ctrl != null )
          result.Check( ctrl.WriteData( writeParams ) );
      }
      return result;
    }

    public IResult ValidateData( ValidateDataParameters validateParams )
    {
      CResult result = CResult.New( ControlsResources.ValidateData );

      foreach ( Control control in Controls )
      {
        IDaltedorCompositeDataControl2 ctrl = control as IDaltedorCompositeDataControl2;
        if ( ctrl != null )
          result.Check( ctrl.ValidateData( validateParams ) );
      }
      return result;
    }

    public IResult CancelChanges( CancelChangesParameters cancelParams )
    {
      CResult result = CResult.New( ControlsResources.CancelChanges );

      foreach ( Control control in Controls )
      {
        IDaltedorCompositeDataControl2 ctrl = control as IDaltedorCompositeDataControl2;
        if ( ctrl != null )
          result.Check( ctrl.CancelChanges( cancelParams ) );
      }
      return result;
    }

    /// <summary>
    /// Stops at the first child that reports a change; with no such children, including when there
    /// are no children at all, the result is false.
    /// </summary>
    public bool IsDataChanged( IsDataChangedParameters isChangedParams )
    {
      bool dataChanged = false;

      if ( ! dataChanged )
        foreach ( Control control in Controls )
        {
          IDaltedorCompositeDataControl2 ctrl = control as IDaltedorCompositeDataControl2;
          if ( ctrl != null )
            dataChanged |= ctrl.IsDataChanged( isChangedParams );
          if ( dataChanged )
            break;
        }

      return dataChanged;
    }

    #endregion
  }
}
