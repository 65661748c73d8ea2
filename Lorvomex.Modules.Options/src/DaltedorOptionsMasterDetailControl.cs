/*
 * Builds the options window from one options group per module that offers a non-empty list of
 * options. For each such module it copies the options into a new DaltedorOptionsMasterSupplier. It
 * attaches that supplier to a new DaltedorOptionsMaster labelled with the module name and adds the
 * master with AddControl. Groups are added in the order GetModules returns the modules.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.Controls.Interfaces;

namespace Lorvomex.Modules.Options
{
  public class DaltedorOptionsMasterDetailControl : DaltedorMasterDetailControl2
  {
    private System.ComponentModel.IContainer components;

    public DaltedorOptionsMasterDetailControl()
    {
      this.InitializeComponent();

      //Pobranie informacji o modułach
      IModule[] modules;
      // GetModules fills the array through its out parameter, and its result is wrapped in CResult
      // so that Success can be checked.
      CResult result = new CResult(FModules.GetModules(out modules));

      if (!result.Success)
      {
        // On failure the result is shown to the user and the constructor returns early, leaving
        // the control with no option groups.
        UserInteraction.ShowResult("Problem z wyświetleniem okna ustawień", result);
        return;
      }

      //Dla każdego modułu
      foreach (IModule module in modules)
      {
        //Czy moduł wspiera konfigurację?
        IWinFormsConfigurableModule configurableModule = module as IWinFormsConfigurableModule;

        // Modules that do not implement IWinFormsConfigurableModule, or whose Options is null, get
        // no group.
        if (configurableModule != null && configurableModule.Options != null)
        {
          //Wszystkie opcje modułu
          List<IOptionsItem> items = configurableModule.Options;
          // A module with an empty option list is skipped, so no empty master is added.
          if (items != null && items.Count > 0)
          {
            //Stworzenie głównej kontrolki dla tej grupy ustawień
            DaltedorOptionsMaster optionsControl = new DaltedorOptionsMaster();

            //Stworzenie obiektu dostarczającego wszystkie opcje grupy
            DaltedorOptionsMasterSupplier dataSupplier = new DaltedorOptionsMasterSupplier();
            // ToArray takes a snapshot of the module's list at this moment, so items added to the
            // module's list later do not reach this supplier.
            dataSupplier.OptionItems.AddRange(items.ToArray());

            //Ustawienie właściwości
            optionsControl.DataSupplier = dataSupplier;
            // The module name becomes the label of its group.
            optionsControl.Label = module.Name;

            //Dodanie kontrolki do wnętrza kontrolki łączącej
            this.AddControl(optionsControl);
          }
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // DaltedorOptionsMasterDetailControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Name = "DaltedorOptionsMasterDetailControl";
      this.Size = new System.Drawing.Size(448, 360);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
