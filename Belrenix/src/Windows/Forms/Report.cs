/*
 * Hosts one report as a dockable document window in which two metadata-driven HTML controls share
 * one session: metaHeader shows the title page and metaControl1 shows the form body, one section
 * at a time, chosen through bottom tabs built from the form's navigator XML. The _titleCurrent
 * flag records which control is showing, and the Submit overloads, the Error property and
 * BeforeSave all route to that control. Tab changes, saves and prints first submit the visible
 * control and stop if that fails. Saving validates, may offer signing, then submits again with
 * save flags and raises AfterSave. Closing asks whether to save and disposes the session unless
 * the close is cancelled.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Belrenix.Common;
using Belrenix.MetaData;
using System.IO;
using Belrenix.Applications.Environment;
using Belrenix.Windows.Forms;
using System.Xml;
using mshtml;                                                           
using System.Collections.Generic;

namespace Belrenix.Windows.Forms
{
  /// <summary>
  /// Tool strip and menu items are merged into the MDI parent's strip while the window is active,
  /// so the parent must be a MainWindow2.
  /// </summary>
  public class Report : WeifenLuo.WinFormsUI.Docking.DockContent
  {

    /// <summary>
    /// Form metadata loaded in the constructor; it supplies the navigator tabs, dictionary lists
    /// and cell lookups, and its ValidationType picks the save path.
    /// </summary>
    private MetaForm _form;
    private ISession _session;
    /// <summary>
    /// Backing delegate for AfterSave; SaveReport invokes it after the signed save and also after
    /// the ordinary save submit, whatever that submit returned.
    /// </summary>
    private System.EventHandler _afterSave;

    /// <summary>
    /// Context объект с которым работает компонент в данный момент
    /// </summary>
    public IContext Context
    {
      get
      {
        return _session.DefaultContext;
      }
    }

    public ISession Session
    {
      get
      {
        return _session;
      }
    }

    /// <summary>
    /// Reused across tab changes: each selection of a section tab overwrites its selectedSection
    /// entry with that tab's Name, which holds the section code.
    /// </summary>
    private System.Collections.Specialized.NameValueCollection _addParam = new System.Collections.Specialized.NameValueCollection();
    /// <summary>
    /// Создает новый отчет
    /// </summary>
    public Report(ISession session)
      : base()
    {
      // InitializeComponent must run first, because it creates tabControl, whose only page at this
      // point is the title page, and both MetaControls configured below.
      InitializeComponent();
      _session = session;
      Text = tabControl.TabPages[0].Text;
      metaControl1.Session = session;
      metaHeader.Session = session;
      // The cast expects the engine to return a MetaForm for this name; any other type throws
      // InvalidCastException and the window is not built.
      _form = (MetaForm)MetaDataEngine.GetMetaControl("MetaForm", Context);
      Text = _form.Name;
      TabText = Text;

      // Before the header renders, the year and period from the session's UserData are added to
      // the render parameters; if Params or UserData is null, nothing is added.
      metaHeader.BeforeRender += delegate(object sender, Belrenix.Windows.Forms.BeforeRenderEventArgs e)
      {
        UserData usrData = session["UserData"] as UserData;
        if (e.Params != null && usrData != null)
        {
          e.Params["year"] = usrData.Year.ToString();
          e.Params["period"] = usrData.Period.ToString();
        }
      };

      // The title page renders the form's Title and the body control the whole form; the section
      // tabs below are read from metaControl1.XmlDoc after this assignment.
      metaHeader.Control = _form.Title;
      metaControl1.Control = _form;
      //Заполняем закладки по секциям
      if (metaControl1.XmlDoc != null)
        foreach (XmlNode sectionNode in metaControl1.XmlDoc.SelectNodes("MetaControl/navigator/section"))
        {
          // One tab per section node: Name takes the code attribute, which tabControl_Selecting
          // later sends as selectedSection, and Text takes the display name. A node lacking either
          // attribute throws NullReferenceException.
          TabPage tabsheet = new TabPage();
          tabsheet.Name = sectionNode.Attributes["code"].Value;
          tabsheet.Text = sectionNode.Attributes["name"].Value;
          tabsheet.ToolTipText = tabsheet.Text;
          tabControl.TabPages.Add(tabsheet);
        }

      // Opens the dictionary picker for an input element, listing what _form.GetDictionary returns
      // for the input's name and the dependent value carried in the event args.
      metaControl1.ShowDictionary += delegate(object sender, Belrenix.Windows.Forms.ShowDictionaryEventArgs args)
      {
        Dic dic = null;
        try
        {
          HTMLInputElement htmlInElement = args.htmlInputElement as HTMLInputElement;
          if (htmlInElement != null)
          {
            // Sources that are not an HTMLInputElement are ignored. Any exception from the dialog
            // or the redraw below is shown in a message box, and the dialog is disposed in finally
            // either way.
            dic = new Dic(_session, _form.GetDictionary(Context, htmlInElement.name,args.DepVal),args.htmlInputElement);
            dic.StartPosition = FormStartPosition.CenterScreen;
            dic.ShowDialog();
            
              // After the dictionary dialog closes, the row is redrawn only if it is a Multy row.
              // A cell that is not found, or one with Row 0, is also redrawn.
              Belrenix.MetaData.MetaCell metaCell = _form.FindCell(htmlInElement.name);
              bool refresh=true;
              //если нашли ячейку в форме
              if (metaCell!=null&&metaCell.Row!=0)
              {
                // The row is found by the cell's Section and Row indices, so both must be valid
                // indexes into _form.Sections and that section's Rows.
                Belrenix.MetaData.MetaRow metaRow = _form.Sections[metaCell.Section].Rows[metaCell.Row];
                if (metaRow.Type != Belrenix.MetaData.MetaRow.RowType.Multy)
                {
                  refresh = false;
                }
              }
              // Example: a cell with Row 3 in a row of a type other than Multy leaves refresh
              // false and nothing is redrawn; the same cell in a Multy row goes through
              // RefreshRow.
              if (refresh)
                this.RefreshRow(sender, new Belrenix.Windows.Forms.RefreshRowEventArgs(args.htmlInputElement));
          }
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message, "Ошибка");
        }
        finally
        {
          if (dic != null) dic.Dispose();
        }
      };
      // The same handler serves the control's own RefreshRow event and the redraw after the
      // dictionary dialog.
      metaControl1.RefreshRow += new EventHandler<RefreshRowEventArgs>(RefreshRow);
    }

    /// <summary>
    /// Возвращает родительский тэг
    /// </summary>
    /// <param name="el"></param>
    /// <param name="tag"></param>
    /// <returns></returns>
    private IHTMLElement GetParentTag(IHTMLElement el, string tag)
    {
      // The walk starts at the parent, so el itself is never returned even if its tag matches, and
      // null comes back when no ancestor has that tag. The comparison is exact, so callers pass
      // upper-case names such as TR.
      if (el == null)
        return null;
      do
      {
        el = el.parentElement;
      }
      while (el != null && el.tagName != tag);

      return el;
    }

    /// <summary>
    /// Перерисовывает строку (для экранной формы)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void RefreshRow(object sender, RefreshRowEventArgs e)
    {
      // Re-renders one table row through the FormRowText meta control: it sends the edited input's
      // name as row plus the current value of every data cell in the same TR, then applies the
      // returned error list and caption to the live HTML. Any exception is caught and not
      // reported, and changes made before it stay in place.
      try
      {
        HTMLInputElement htmlInElement = e.HtmlInputElement as HTMLInputElement;
        if (htmlInElement != null)
        {
          System.Collections.Specialized.NameValueCollection additional = new System.Collections.Specialized.NameValueCollection();
          additional["row"] = htmlInElement.name;

          IMetaControl control = MetaDataEngine.GetMetaControl("FormRowText", Context);
          // Without an enclosing TR there is nothing to redraw, so the method returns before
          // rendering.
          HTMLTableRow row = GetParentTag(htmlInElement as IHTMLElement, "TR") as HTMLTableRow;
          if (row == null) return;
          IHTMLElementCollection inputs = row.getElementsByTagName("INPUT");
          List<HTMLInputElement> cells = new List<HTMLInputElement>();

          foreach (HTMLInputElement input in inputs)
          {
            // Only text inputs directly inside a NOBR count as data cells; their names key both
            // the render parameters and the class map below.
            if (input.type == "text" && input.parentElement.tagName == "NOBR")
            {
              cells.Add(input);
              additional[input.name] = input.value;
            }
          }
          StringBuilder sb = new StringBuilder();
          // The output goes to an in-memory string, not the page, and is parsed as XML below, so
          // the control must write one well-formed element, read here as row-name.
          using (StringWriter sw = new StringWriter(sb))
          {
            using (XmlTextWriter writer = new XmlTextWriter(sw))
            {
              control.RenderHTML(additional, writer, Context, null);
            }
          }

          #region Error styles
          XmlDocument doc = new XmlDocument();

          doc.LoadXml(sb.ToString());
          XmlNode errorsNode = doc.SelectSingleNode("row-name/errors");
        
          System.Collections.Specialized.NameValueCollection inputClasses = new System.Collections.Specialized.NameValueCollection();

          //первоначально убираем все стили
          foreach (HTMLInputElement input in cells)
          {
            inputClasses[input.name] = "input-cell";
          }

          if (errorsNode != null)
          {
            foreach (XmlNode errorNode in errorsNode.ChildNodes)
            {
              inputClasses[errorNode.InnerText] = "error-input";
            }
          }

          // className is written only when it differs, so cells whose style is already right are
          // not touched.
          foreach (HTMLInputElement input in cells)
          {
            if (input.className != inputClasses[input.name])
            {
              input.className = inputClasses[input.name];
            }
          }

          #endregion

          #region Error tips
          // The row caption becomes the first TD's tooltip and the text of the first SPAN nested
          // in that TD's first SPAN; each missing element ends the method early, leaving the later
          // steps undone.
          XmlNode textNode = doc.SelectSingleNode("row-name/text");

          string text = textNode.InnerText;
          HTMLTableCell cell = row.getElementsByTagName("TD").item(null, 0) as HTMLTableCell;
          if (cell == null) return;
          cell.title = text;
          HTMLSpanElement elem = cell.getElementsByTagName("SPAN").item(null, 0) as HTMLSpanElement;
          if (elem == null) return;
          elem = elem.getElementsByTagName("SPAN").item(null, 0) as HTMLSpanElement;
          if (elem == null) return;
          elem.innerText = text;
          #endregion
        }
      }
      catch (Exception ex)
      {
      }
    }

    /// <summary>
    /// Изменение выбранного таба
    /// </summary>
    private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
    {
      // Selecting can be cancelled: the control showing now is submitted first, and a failed
      // submit cancels the switch so the user stays on the page with the input. Leaving for a
      // section tab submits with selectedSection set to the target code and message boxes on;
      // leaving for the title tab uses the plain Submit.
      if(e.TabPage.Name != "title")
      {
        _addParam["selectedSection"] = e.TabPage.Name;
        if (!Submit(_addParam, true))
        {
          e.Cancel = true;
        }
        else
        {
          // Visibility flips only when crossing between the title and the sections; moving between
          // two sections keeps metaControl1 shown and just re-renders it.
          if (_titleCurrent)
          {
            metaControl1.Visible = true;
            metaHeader.Visible = false;
          }
          metaControl1.RenderControl();
          // Set after rendering, so Submit and Error route to the body control from here on.
          _titleCurrent = false;
        }
      }
      else
      {
        if (!Submit())
        {
          e.Cancel = true;
        }
        else
        {
          if (!_titleCurrent)
          {
            metaHeader.Visible = true;
            metaControl1.Visible = false;
          }
          metaHeader.RenderControl();
          _titleCurrent = true;
        }
      }
    }

    private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Any ReportType other than PDF gets the Word dialog.
    /// </summary>
    private SaveFileDialog GetSaveDialog(ReportType type)
    {
      switch (type)
      {
        case ReportType.PDF: return saveFilePDF;
        case ReportType.DOC: return saveFileDOC;
        default: return saveFileDOC;
      }
    }

    private bool PrintReport(ReportType type)
    {
      // Error reads the same control Submit used, so printing goes on only if that submit
      // succeeded and left no error.
      if (Submit() && Error == null)
        {
          SaveFileDialog savedlg = GetSaveDialog(type);
          if (savedlg.ShowDialog() == DialogResult.OK)
          {
            // The generator is chosen from the file name and type and writes into the dialog's
            // stream, which is closed when generation ends or throws.
            IFileGenerator generator = MetaDataEngine.GetReportGenerator(savedlg.FileName,type);
            using (Stream stream = savedlg.OpenFile())
            {
              generator.Generate(stream, Context);
            }
            return true;
          }
        }
      return false;
    }

    private bool SaveReport()
    {
      // Validates, then saves. A passing check submit marks the document finished; a logic-error
      // failure lets the user save as finished (only when ValidationType is Check) or as a draft;
      // any other failure returns false. Draft forms omit the check parameter, so their submit is
      // not asked to validate.
      System.Collections.Specialized.NameValueCollection submitParams = new System.Collections.Specialized.NameValueCollection();
      bool saveConfirmed = false;
      bool docFinished = false;
      if (_form.ValidationType != FormValidationType.Draft)
        submitParams.Add("check", "1");

      UserData userData = _session["UserData"] as UserData;

      // Submitted with message boxes off; the questions below take their place when the failure is
      // a logic error.
      if (!metaControl1.Submit(submitParams,false))
      {
        if (metaControl1.Error != null && metaControl1.Error.IsLogicError)
        {
          if (_form.ValidationType == FormValidationType.Check)
          {
            if (MessageBox.Show("Данный документ не прошел все необходимые контроли. Все равно сохранить как готовый отчет?"
            , "Вопрос", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
              // In this method saveConfirmed just means "go on saving". docFinished is what marks
              // a finished report, and only a finished report can reach the signing step.
              saveConfirmed = true;
              docFinished = true;

              //Очистка буфера выбранных данных
              userData.Clear = true;
            }
            else
            {
              if (MessageBox.Show("Хотите сохранить как черновик? В дальнейшем Вы сможете изменить данный документ"
                , "Вопрос", MessageBoxButtons.YesNo)
                == DialogResult.Yes)
              {
                saveConfirmed = true;
              }
              else
              {
                return false;
              }
            }
          }
          else
          {
            // For validation types other than Check, a document that failed its checks can only be
            // saved as a draft.
            if (MessageBox.Show("Данный документ не прошел все необходимые контроли, поэтому не может быть сохранен как готовый отчет.\r\nХотите сохранить как черновик? В дальнейшем Вы сможете изменить данный документ"
              , "Вопрос", MessageBoxButtons.YesNo)
              == DialogResult.Yes)
            {
              saveConfirmed = true;
            }
            else
            {
              return false;
            }
          }
        }
        else
        {
          // Failures that left no Error, or whose error is not a logic error, end the save here.
          return false;
        }
      }
      else
      {
        saveConfirmed = true;
        docFinished = true;
        //Очистка буфера выбранных данных
        userData.Clear = true;
        //Если все контроли прошли успешно - удалим панель ошибок
        MainWindow2 form = (MainWindow2)TopLevelControl;
        form.HideError();
      }
      if (saveConfirmed)
      {
        // Saving needs an InternalXmlContext; with any other context nothing is saved and false is
        // returned.
        InternalXmlContext context = Context as InternalXmlContext;
        if (context != null)
        {
          // Signing is offered only for a finished document whose context allows signing and when
          // the environment's signer can sign.
          if (docFinished && context.FormAllowSign && Belrenix.Applications.App.Environment.Signer.CanSign)
          {
            using (SignForm sign = new SignForm(context))
            {
              // Yes saves the signed document through UserData with ShadowCopy set around the call
              // and returns without the submit below; Cancel stops the save; any other result
              // falls through to the unsigned save.
              DialogResult signResult = sign.ShowDialog();
              if (signResult == DialogResult.Yes)
              {
                if (userData == null) 
                    return false;
                context.ShadowCopy = true;
                userData.SaveData(context, sign.SignedDocument);
                context.ShadowCopy = false;
                if (_afterSave != null)
                {
                    _afterSave(this, new EventArgs());
                }
                return true;
              }
              if (signResult == DialogResult.Cancel)
                return false;
            }
          }
          // The check parameter is dropped; the save submit carries noupdatereport and save and
          // shows message boxes.
          submitParams.Clear();           
          submitParams.Add("noupdatereport", "1");
          submitParams.Add("save", "1");
          bool result = metaControl1.Submit(submitParams,true);
          if (_afterSave != null)
                {
                    _afterSave(this, new EventArgs());
            }
          return result;
        }
      }
      return false;
    }
    #region AfterSave
        public event EventHandler AfterSave
        {
            add
            {
                _afterSave += value;
            }
            remove
            {
                _afterSave -= value;
            }
        }
    #endregion
        
    /// <summary>
    /// Сохранение в файл, открывшийся в данный момент
    /// </summary>
    /// <returns></returns>
    private bool SaveToSelectFile()
    {
      // Asks for a file pre-filled with DefaultName, binds the context to a write stream on it and
      // runs SaveReport. An IOException from opening the file or from SaveReport offers a retry:
      // OK tries the same file again, Cancel returns false.
      IXmlContext context = this._session.DefaultContext as IXmlContext;

      saveFileDialog.FileName = context.DefaultName;
      if (saveFileDialog.ShowDialog() != DialogResult.OK)
        return false;
      while (true)
      {
        try
        {
          // OpenOrCreate with FileShare.ReadWrite opens the file even while others read or write
          // it; the stream is handed to SetFile and not disposed here.
          context.SetFile(new System.IO.FileStream(saveFileDialog.FileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite));
          return SaveReport();
        }
        catch (System.IO.IOException)
        {
          DialogResult result = MessageBox.Show("Невозможно сохранить отчет, так как выбранный файл используется другим приложением! Закройте другое приложение и повторите попытку.", "Ошибка сохранения отчета", MessageBoxButtons.OKCancel);
          if (result != DialogResult.OK)
          {
            return false;
          }
        }
      }
    }

    /// <summary>
    /// Проверка корректности введённых данных
    /// </summary>
    /// <returns></returns>
    private bool CheckEmpty()
    {
      // A missing UserData counts as empty, like IsEmpty, so the user is warned and the save
      // stops.
      UserData data = this._session["UserData"] as UserData;

      if (data == null || data.IsEmpty)
      {
        MessageBox.Show("Вы пытаетесь сохранить пустой отчет. Пожалуйста введите данные.", "Уведомление");
        return false;
      }
      else
      {
        return true;
      }
    }

    /// <summary>
    /// Сохраняет документ в файл. Если файл был открыт перед запуском окна, сохраняет 
    /// его туда
    /// </summary>
    private bool SaveToFile()
    {
      // The cast expects an InternalXmlContext. Only when a file is open and its name equals
      // DefaultName is the report saved in place; otherwise the user picks a file.
      InternalXmlContext context = (InternalXmlContext)_session.DefaultContext;
      if (context.IsFileOpen)
      {
        if (context.DefaultName == context.FileName)
          return SaveReport();
        else
          return SaveToSelectFile();
      }
      else
        return SaveToSelectFile();
    }

    private void Report_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Yes submits, checks for emptiness and saves, cancelling the close at the first failure so
      // the user stays in the window; No skips saving. Both hide the error panel and dispose the
      // session, so nothing may use _session afterwards; Cancel keeps the window open.
      DialogResult result = MessageBox.Show("Сохранить изменения?", "Подтверждение", MessageBoxButtons.YesNoCancel);

      if (result == DialogResult.Yes)
      {
        if (!Submit())
        {
          e.Cancel = true;
          return;
        }

        if (!CheckEmpty())
        {
          e.Cancel = true;
          return;
        }

        if (!SaveToFile())
        {
          e.Cancel = true;
          return;
        }

        MainWindow2 form = (MainWindow2)TopLevelControl;
        form.HideError();

        ((IDisposable)_session).Dispose();
      }
      else if (result == DialogResult.No)
      {
        MainWindow2 form = (MainWindow2)TopLevelControl;
        form.HideError();
        ((IDisposable)_session).Dispose();
      }
      else
      {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Пытается подтвердить документ для сохранения (делает submit).
    /// </summary>
    /// <returns></returns>
    private bool BeforeSave()
    {
      // Only the title page is submitted here; on a section page this returns true without
      // submitting.
      if (_titleCurrent)
        return Submit();
      return true;
    }

    /// <summary>
    /// Save As always asks for a file, while the Ctrl+S item and the save button go through
    /// SaveToFile, which may save in place.
    /// </summary>
    private void SaveAsStripMenuItem_Click(object sender, EventArgs e)
    {
      if (!Submit())
      {
        return;
      }

      if (CheckEmpty())
      {
        SaveToSelectFile();
      }
      return;
    }

    private void toolStripMenuItem7_Click(object sender, EventArgs e)
    {
      if (!Submit())
      {
        return;
      }

      if (CheckEmpty())
      {
        SaveToFile();
      }
      return;
    }

    private void toolStripButton1_Click(object sender, EventArgs e)
    {
      if (!Submit())
      {
        return;
      }

      if (CheckEmpty())
      {
        SaveToFile();
      }
    }

    private void Report_Activated(object sender, EventArgs e)
    {
      // Merge here and RevertMerge on Deactivate pair up, so the report's buttons appear in the
      // main window's strip only while this window is active.
      ToolStripManager.Merge(toolStrip1, ((MainWindow2)MdiParent).ToolStrip);
    }

    private void Report_Deactivate(object sender, EventArgs e)
    {
      ToolStripManager.RevertMerge(((MainWindow2)MdiParent).ToolStrip, toolStrip1);
      // Mono raises Deactivate once the closed window has left the MDI client, where
      // TopLevelControl is null; MdiParent still names the main window.
      MainWindow2 form = (MainWindow2)MdiParent;
      form.HideError();
    }

    /// <summary>
    /// Выполнение контроля для документа
    /// </summary>
    private bool ControlReport()
    {
      // On the title page the header is submitted first. The check submit then goes to
      // metaControl1 whichever page is showing. addControlInfo is cleared first, so if the check
      // stores a note there, the message shows that note, a line break, then the success sentence.
      if (_titleCurrent && !Submit()) 
          return false;
      System.Collections.Specialized.NameValueCollection submitParams = new System.Collections.Specialized.NameValueCollection();
      submitParams.Add("check", "1");

      Session.DefaultContext["addControlInfo"] = null;

      if (metaControl1.Submit(submitParams,true))
      {
          MainWindow2 form = (MainWindow2)TopLevelControl;
          form.HideError();
          string message = null;
          if (!string.IsNullOrEmpty(Session.DefaultContext["addControlInfo"]))
          {
              message = string.Format("{0}\r\nКонтроли прошли успешно, ошибок не обнаружено.", Session.DefaultContext["addControlInfo"]);
              Session.DefaultContext["addControlInfo"] = null;
          }
          else message = "Контроли прошли успешно, ошибок не обнаружено.";
          MessageBox.Show(message, "Сообщение", MessageBoxButtons.OK);
          return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Reads the error of the control _titleCurrent marks as showing, the same one Submit sends
    /// input to.
    /// </summary>
    private MetaInputException Error
    {
      get
      {
        if(_titleCurrent)
        {
          return metaHeader.Error;
        }
        else
        {
          return metaControl1.Error;
        }
      }
    }

    /// <summary>
    /// Текущая панель отчета в данный момент
    /// </summary>
    private bool _titleCurrent = true;

    /// <summary>
    /// Выполняет обработку ввода введенных данных
    /// </summary>
    /// <returns></returns>
    private bool Submit()
    {
      // Starts on the title page because _titleCurrent begins true, matching metaHeader shown and
      // metaControl1 hidden after InitializeComponent.
      if (_titleCurrent)
      {
        return metaHeader.Submit();
      }
      else
      {
        return metaControl1.Submit();
      }
    }

    /// <summary>
    /// Выполняет обработку ввода введенных данных
    /// </summary>
    /// <returns></returns>
    private bool Submit(System.Collections.Specialized.NameValueCollection addParams,bool showMessageBox)
    {
       // addParams and showMessageBox pass straight to whichever control is showing.
       if (_titleCurrent)
      {
        return metaHeader.Submit(addParams,showMessageBox);
      }
      else
        {
        return metaControl1.Submit(addParams, showMessageBox);
      }
    }

    /// <summary>
    /// The Ctrl+L menu item and the toolbar check button run the same ControlReport.
    /// </summary>
    private void ToolStripMenuControl_Click(object sender, EventArgs e)
    {
      ControlReport();
    }

    private void toolStripButtonControl_Click(object sender, EventArgs e)
    {
      ControlReport();
    }

    /// <summary>
    /// The PDF menu item and toolbar button 2 print to PDF; the Word menu item and toolbar button 3
    /// print to Word.
    /// </summary>
    private void toolStripMenuPDF_Click(object sender, EventArgs e)
    {
      PrintReport(ReportType.PDF);
    }

    private void toolStripMenuDOC_Click(object sender, EventArgs e)
    {
      PrintReport(ReportType.DOC);
    }

    private void toolStripButton2_Click(object sender, EventArgs e)
    {
      PrintReport(ReportType.PDF);
    }

    private void toolStripButton3_Click(object sender, EventArgs e)
    {
      PrintReport(ReportType.DOC);
    }


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only designer components are disposed here; the session is disposed in Report_FormClosing
      // when the user answers Yes and the save succeeds, or No.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.TabPage tabTitleInformation;
      System.Windows.Forms.MenuStrip mainMenu;
      System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Report));
      this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
      System.Windows.Forms.ToolStripMenuItem SaveAsStripMenuItem;
      this.toolStripSeparatorPrint = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuPDF = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuDOC = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuAction = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuControl = new System.Windows.Forms.ToolStripMenuItem();
      this.tabControl = new System.Windows.Forms.TabControl();
      this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonControl = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
      this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
      this.saveFilePDF = new System.Windows.Forms.SaveFileDialog();
      this.saveFileDOC = new System.Windows.Forms.SaveFileDialog();
      this.metaHeader = new Belrenix.Windows.Forms.MetaControl();
      this.metaControl1 = new Belrenix.Windows.Forms.MetaControl();
      tabTitleInformation = new System.Windows.Forms.TabPage();
      mainMenu = new System.Windows.Forms.MenuStrip();
      FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      SaveAsStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      mainMenu.SuspendLayout();
      this.tabControl.SuspendLayout();
      this.toolStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabTitleInformation
      // 
      tabTitleInformation.Location = new System.Drawing.Point(4, 4);
      tabTitleInformation.Margin = new System.Windows.Forms.Padding(0);
      tabTitleInformation.Name = "title";
      tabTitleInformation.Padding = new System.Windows.Forms.Padding(3);
      tabTitleInformation.Size = new System.Drawing.Size(466, 0);
      tabTitleInformation.TabIndex = 0;
      tabTitleInformation.Text = "Общая информация";
      tabTitleInformation.ToolTipText = "Общая информация";
      tabTitleInformation.UseVisualStyleBackColor = true;
      // 
      // mainMenu
      // 
      mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            FileToolStripMenuItem,
            this.ToolStripMenuAction});
      mainMenu.Location = new System.Drawing.Point(0, 0);
      mainMenu.Name = "mainMenu";
      mainMenu.Size = new System.Drawing.Size(474, 24);
      mainMenu.TabIndex = 3;
      mainMenu.Text = "mainMenu";
      mainMenu.Visible = false;
      // 
      // FileToolStripMenuItem
      // 
      FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem7,
            SaveAsStripMenuItem,
            this.toolStripSeparatorPrint,
            this.toolStripMenuPDF,
            this.toolStripMenuDOC});
      FileToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
      FileToolStripMenuItem.MergeIndex = 1;
      FileToolStripMenuItem.Name = "FileToolStripMenuItem";
      FileToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
      FileToolStripMenuItem.Text = "&Файл";
      // 
      // toolStripMenuItem7
      // 
      this.toolStripMenuItem7.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem7.Image")));
      this.toolStripMenuItem7.ImageTransparentColor = System.Drawing.Color.Black;
      this.toolStripMenuItem7.MergeAction = System.Windows.Forms.MergeAction.Replace;
      this.toolStripMenuItem7.Name = "toolStripMenuItem7";
      this.toolStripMenuItem7.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
      this.toolStripMenuItem7.Size = new System.Drawing.Size(178, 22);
      this.toolStripMenuItem7.Text = "&Сохранить";
      this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
      // 
      // SaveAsStripMenuItem
      // 
      SaveAsStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
      SaveAsStripMenuItem.MergeIndex = 12;
      SaveAsStripMenuItem.Name = "SaveAsStripMenuItem";
      SaveAsStripMenuItem.Size = new System.Drawing.Size(178, 22);
      SaveAsStripMenuItem.Text = "Со&хранить как ...";
      SaveAsStripMenuItem.Click += new System.EventHandler(this.SaveAsStripMenuItem_Click);
      // 
      // toolStripSeparatorPrint
      // 
      this.toolStripSeparatorPrint.MergeAction = System.Windows.Forms.MergeAction.Insert;
      this.toolStripSeparatorPrint.MergeIndex = 5;
      this.toolStripSeparatorPrint.Name = "toolStripSeparatorPrint";
      this.toolStripSeparatorPrint.Size = new System.Drawing.Size(175, 6);
      // 
      // toolStripMenuPDF
      // 
      this.toolStripMenuPDF.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuPDF.Image")));
      this.toolStripMenuPDF.MergeAction = System.Windows.Forms.MergeAction.Replace;
      this.toolStripMenuPDF.Name = "toolStripMenuPDF";
      this.toolStripMenuPDF.Size = new System.Drawing.Size(178, 22);
      this.toolStripMenuPDF.Text = "Печать в PDF ...";
      this.toolStripMenuPDF.Click += new System.EventHandler(this.toolStripMenuPDF_Click);
      // 
      // toolStripMenuDOC
      // 
      this.toolStripMenuDOC.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuDOC.Image")));
      this.toolStripMenuDOC.MergeAction = System.Windows.Forms.MergeAction.Replace;
      this.toolStripMenuDOC.Name = "toolStripMenuDOC";
      this.toolStripMenuDOC.Size = new System.Drawing.Size(178, 22);
      this.toolStripMenuDOC.Text = "Печать в Word ...";
      this.toolStripMenuDOC.Click += new System.EventHandler(this.toolStripMenuDOC_Click);
      // 
      // ToolStripMenuAction
      // 
      this.ToolStripMenuAction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuControl});
      this.ToolStripMenuAction.MergeAction = System.Windows.Forms.MergeAction.Replace;
      this.ToolStripMenuAction.Name = "ToolStripMenuAction";
      this.ToolStripMenuAction.Size = new System.Drawing.Size(68, 20);
      this.ToolStripMenuAction.Text = "&Действие";
      // 
      // ToolStripMenuControl
      // 
      this.ToolStripMenuControl.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuControl.Image")));
      this.ToolStripMenuControl.MergeAction = System.Windows.Forms.MergeAction.Replace;
      this.ToolStripMenuControl.Name = "ToolStripMenuControl";
      this.ToolStripMenuControl.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
      this.ToolStripMenuControl.Size = new System.Drawing.Size(171, 22);
      this.ToolStripMenuControl.Text = "&Контроль";
      this.ToolStripMenuControl.Click += new System.EventHandler(this.ToolStripMenuControl_Click);
      // 
      // tabControl
      // 
      this.tabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
      this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tabControl.Controls.Add(tabTitleInformation);
      this.tabControl.Location = new System.Drawing.Point(0, 290);
      this.tabControl.Name = "tabControl";
      this.tabControl.SelectedIndex = 0;
      this.tabControl.ShowToolTips = true;
      this.tabControl.Size = new System.Drawing.Size(474, 22);
      this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
      this.tabControl.TabIndex = 1;
      this.tabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Selecting);
      this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
      // 
      // saveFileDialog
      // 
      this.saveFileDialog.DefaultExt = "xml";
      this.saveFileDialog.Filter = "Файлы отчета (*.xml)|*.xml";
      this.saveFileDialog.RestoreDirectory = true;
      this.saveFileDialog.Title = "Сохранить отчет как";
      // 
      // toolStrip1
      // 
      this.toolStrip1.AccessibleDescription = "tool";
      this.toolStrip1.AccessibleName = "tool";
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButtonControl,
            this.toolStripSeparator1,
            this.toolStripButton2,
            this.toolStripButton3});
      this.toolStrip1.Location = new System.Drawing.Point(0, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.Size = new System.Drawing.Size(474, 25);
      this.toolStrip1.TabIndex = 0;
      this.toolStrip1.Text = "ToolStrip";
      this.toolStrip1.Visible = false;
      // 
      // toolStripButton1
      // 
      this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
      this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButton1.MergeAction = System.Windows.Forms.MergeAction.Replace;
      this.toolStripButton1.Name = "toolStripButton1";
      this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
      this.toolStripButton1.Text = "Сохранить";
      this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
      // 
      // toolStripButtonControl
      // 
      this.toolStripButtonControl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonControl.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonControl.Image")));
      this.toolStripButtonControl.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonControl.MergeAction = System.Windows.Forms.MergeAction.Replace;
      this.toolStripButtonControl.Name = "toolStripButtonControl";
      this.toolStripButtonControl.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonControl.Text = "Контроль";
      this.toolStripButtonControl.Click += new System.EventHandler(this.toolStripButtonControl_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.MergeAction = System.Windows.Forms.MergeAction.Insert;
      this.toolStripSeparator1.MergeIndex = 4;
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripButton2
      // 
      this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
      this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButton2.MergeAction = System.Windows.Forms.MergeAction.Insert;
      this.toolStripButton2.MergeIndex = 5;
      this.toolStripButton2.Name = "toolStripButton2";
      this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
      this.toolStripButton2.Text = "Печать в PDF";
      this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
      // 
      // toolStripButton3
      // 
      this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
      this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButton3.MergeAction = System.Windows.Forms.MergeAction.Insert;
      this.toolStripButton3.MergeIndex = 6;
      this.toolStripButton3.Name = "toolStripButton3";
      this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
      this.toolStripButton3.Text = "Печать в Word";
      this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
      // 
      // saveFilePDF
      // 
      this.saveFilePDF.DefaultExt = "pdf";
      this.saveFilePDF.Filter = "Файлы PDF (*.pdf)|*.pdf";
      this.saveFilePDF.Title = "Выберите файл для сохранения в PDF";
      // 
      // saveFileDOC
      // 
      this.saveFileDOC.Filter = "Файлы Word (*.doc)|*.doc";
      // 
      // metaHeader
      // 
      this.metaHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.metaHeader.Control = null;
      this.metaHeader.CSS = "InputForms.css";
      this.metaHeader.Location = new System.Drawing.Point(0, 0);
      this.metaHeader.Name = "metaHeader";
      this.metaHeader.Session = null;
      this.metaHeader.Size = new System.Drawing.Size(474, 284);
      this.metaHeader.TabIndex = 2;
      this.metaHeader.Template = "KO.xslt";
      // 
      // metaControl1
      // 
      this.metaControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.metaControl1.Control = null;
      this.metaControl1.CSS = "InputForms.css";
      this.metaControl1.Location = new System.Drawing.Point(0, 0);
      this.metaControl1.Name = "metaControl1";
      this.metaControl1.Session = null;
      this.metaControl1.Size = new System.Drawing.Size(474, 284);
      this.metaControl1.TabIndex = 0;
      this.metaControl1.Template = "MetaForm.xslt";
      this.metaControl1.Visible = false;
      // 
      // Report
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(474, 313);
      this.Controls.Add(this.toolStrip1);
      this.Controls.Add(mainMenu);
      this.Controls.Add(this.metaHeader);
      this.Controls.Add(this.tabControl);
      this.Controls.Add(this.metaControl1);
      this.Name = "Report";
      this.TabText = "Report";
      this.Text = "Report";
      this.Deactivate += new System.EventHandler(this.Report_Deactivate);
      this.Activated += new System.EventHandler(this.Report_Activated);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Report_FormClosing);
      mainMenu.ResumeLayout(false);
      mainMenu.PerformLayout();
      this.tabControl.ResumeLayout(false);
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.TabControl tabControl;
      /// <summary>
      /// Shows the title page; visible while _titleCurrent is true.
      /// </summary>
      private Belrenix.Windows.Forms.MetaControl metaHeader;

      /// <summary>
      /// Shows the form body for the selected section; hidden until a section tab is chosen.
      /// </summary>
      private Belrenix.Windows.Forms.MetaControl metaControl1;
    /// <summary>
    /// Used by Save As, and by Save when no file is open or its name differs from DefaultName; its
    /// filter allows xml files.
    /// </summary>
    private System.Windows.Forms.SaveFileDialog saveFileDialog;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
    /// <summary>
    /// Hidden in this window; its buttons appear through the merge into the main window's tool
    /// strip.
    /// </summary>
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripButton toolStripButton1;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuAction;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuControl;
    private System.Windows.Forms.ToolStripButton toolStripButtonControl;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuPDF;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuDOC;
    /// <summary>
    /// Returned by GetSaveDialog for PDF output.
    /// </summary>
    private System.Windows.Forms.SaveFileDialog saveFilePDF;
    /// <summary>
    /// Returned by GetSaveDialog for DOC and any other report type.
    /// </summary>
    private System.Windows.Forms.SaveFileDialog saveFileDOC;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorPrint;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton toolStripButton2;
    private System.Windows.Forms.ToolStripButton toolStripButton3;

  }
}
