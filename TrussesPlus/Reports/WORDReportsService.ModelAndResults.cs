/*
 * Writes report sections into the shared Word document m_Doc: a table of SLS combination
 * coefficients, a node coordinate table, a beam table, and chapter 2 with support reactions and
 * vertical displacement envelopes. Every table follows the same call order: AddTable, then
 * StartTableRow/EndTableRow pairs holding headers or cells, then EndTable. Each row is preceded by
 * AddingToPage so the page space already used is updated before the row is written. CreateChapter2
 * runs its sections in a fixed order and turns any exception into a false result. The report type
 * decides whether the per-case tables and the per-node envelope rows are written, while the
 * summary envelope tables are written for every type.
 */
using GalaSoft.MvvmLight.Ioc;
using Infragistics.Documents.Word;
using MathLib.Geom;
using MathLib.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using TP_Common.Enums;
using TP_Common.Tools;
using TP_Models.Loads;
using TP_Models.Results.Anasis;
using TP_Models.Results.Combinations;
using TP_Models.Structural;
using TrussesPlus.Windows;
using static TP_Common.Enums.AppTypes;

namespace TrussesPlus.Reports
{
  public partial class WORDReportsService : BaseReporter
  {
    private void Create1_7()
    {
      AddParagraph(_resSvc.GetRepString("Title_1_7"), header2Style, 1, AddingToPage(_header2Weight + 3, 5));

      // Both text runs share one paragraph and are separated by a line break rather than by a new
      // paragraph.
      m_Doc.StartParagraph();
      m_Doc.AddTextRun(_resSvc.GetRepString("Chap_1_7_Text1"), normalStyle);
      m_Doc.AddNewLine();
      m_Doc.AddTextRun(_resSvc.GetRepString("Chap_1_7_Text2"), normalStyle);
      m_Doc.EndParagraph();

      LeaveLinesSpace(1);
      // The column count of 5 matches the five headers below and the five cells added per row,
      // whose widths 40+15+15+15+15 add up to 100.
      AddTable(5, 50, ParagraphAlignment.Center);

      m_Doc.StartTableRow(headerRowProps);
      AddingToPage(_tblRow);
      AddHeader(_resSvc.GetRepString("Combination"));
      AddHeader(_resSvc.GetRepString("Permanent"));
      AddHeader(_resSvc.GetRepString("Imposed"));
      AddHeader(_resSvc.GetRepString("Wind"));
      AddHeader(_resSvc.GetRepString("Snow"));
      m_Doc.EndTableRow();

      // Only combinations whose Type equals Defaults.ST_COMB_SLS are listed; if there are none,
      // the table keeps only its header row.
      foreach (Combination comb in Model.Results.Combinations.Where(c => c.Type.Equals(Defaults.ST_COMB_SLS)))
      {
        AddingToPage(_tblRow);
        m_Doc.StartTableRow();
        AddCell(_resSvc.GetLocalizedLoadingCaseName(comb.IdName, false), 40, centerProps);
        // Each coefficient is formatted by GetOutAccString, whose output depends on
        // m_UseAmDigitRule.
        AddCell(comb.G.GetOutAccString(m_UseAmDigitRule), 15, centerProps);
        AddCell(comb.Q.GetOutAccString(m_UseAmDigitRule), 15, centerProps);
        AddCell(comb.W.GetOutAccString(m_UseAmDigitRule), 15, centerProps);
        AddCell(comb.Sn.GetOutAccString(m_UseAmDigitRule), 15, centerProps);
        m_Doc.EndTableRow();
      }
      m_Doc.EndTable();

      LeaveLinesSpace(1, true);
    }

    private void Create1_8()
    {
      //--1.8)
      AddParagraph(_resSvc.GetRepString("Title_1_8"), header2Style, 1, AddingToPage(_header2Weight + 3, 5));

      //-Text
      m_Doc.StartParagraph();
      m_Doc.AddTextRun(_resSvc.GetRepString("Chap_1_8_Text1"), boldBigStyle);
      m_Doc.AddNewLine();
      m_Doc.AddTextRun(_resSvc.GetRepString("Chap_1_8_Text2"), normalStyle);
      m_Doc.EndParagraph();

      LeaveLinesSpace(1);
      // Three columns, matching the Node, X and Z headers and the three cells added per node.
      AddTable(3, 30, ParagraphAlignment.Center);

      m_Doc.StartTableRow(headerRowProps);
      AddingToPage(_tblRow);
      AddHeader(_resSvc.GetRepString("Node"));
      AddHeader(_resSvc.GetRepString("NodeX") + " (m)");
      AddHeader(_resSvc.GetRepString("NodeZ") + " (m)");
      m_Doc.EndTableRow();

      foreach (Node nod in Model.Nodes)
      {
        AddingToPage(_tblRow);
        m_Doc.StartTableRow();
        AddCell(nod.Name, -1, centerProps);
        AddCell(nod.X.GetOutAccString(m_UseAmDigitRule), -1, centerProps);
        // The column headed NodeZ is filled from the node's Y coordinate.
        AddCell(nod.Y.GetOutAccString(m_UseAmDigitRule), -1, centerProps);
        m_Doc.EndTableRow();
      }

      m_Doc.EndTable();

      LeaveLinesSpace(1, true);

      //-TAULA 1.9 - BARRES SECCIONS I AREES
      AddingToPage(2);
      // The heading and its explanatory text share one paragraph, split by a line break, the same
      // way as the node section above.
      m_Doc.StartParagraph();
      m_Doc.AddTextRun(_resSvc.GetRepString("Beams"), boldBigStyle);
      m_Doc.AddNewLine();
      m_Doc.AddTextRun(_resSvc.GetRepString("Chap_1_8_Text3"), normalStyle);
      m_Doc.EndParagraph();
      LeaveLinesSpace(1, true);

      // Five columns whose per-row widths 26+12+18+14+30 add up to 100.
      AddTable(5, 80, ParagraphAlignment.Center);
      m_Doc.StartTableRow(headerRowProps);
      AddingToPage(_tblRow);
      AddHeader(_resSvc.GetRepString("PhysicalBar"));
      AddHeader(_resSvc.GetRepString("Beam"));
      AddHeader(_resSvc.GetRepString("Length") + " (m)");
      AddUnitsHeader(_resSvc.GetRepString("Area"), "cm", 2);
      AddHeader(_resSvc.GetRepString("Section"));
      m_Doc.EndTableRow();

      // These three values carry over from one beam row to the next; lastType is updated by
      // AddPhyCell through its ref parameter.
      MemberType lastType = MemberType.None;
      int lastSectionId = -1;
      double sectionArea = 0;
      foreach (Beam bar in this.Model.Beams)
      {
        AddingToPage(_tblRow);
        m_Doc.StartTableRow();
        Node ninici = Model.GetNode(bar.Start);
        Node nfinal = Model.GetNode(bar.End);
        // The final argument is true only for the beam whose Id equals the Id of the last beam in
        // Model.Beams.
        AddPhyCell(bar.Type, ref lastType, 26, centerProps, (bar.Id == Model.Beams.Last().Id)); //Barra física Obtenim el tipus i en cas que sigui inferior mostrem text 'Inferior'
        AddCell(bar.FullName, 12, centerProps); //Barra
        // The length is the distance between the start and end nodes, measured in their X and Y
        // coordinates.
        AddCell(Geometry.LineLength(ninici.X, ninici.Y, nfinal.X, nfinal.Y).GetOutAccString(m_UseAmDigitRule), 18, centerProps); //Longitud
        // The area is computed from the section when the section Id differs from lastSectionId;
        // otherwise the previous row's area is written again.
        if (lastSectionId != bar.Section.Id)
        {
          sectionArea = GetSectionArea(bar.Section, SectionTypes.I, true);
        }
        AddCell(sectionArea.GetOutAccString(m_UseAmDigitRule), 14, centerProps); //Superficie en cm
        AddCell(bar.Section.Name, 30, centerProps); //Seccio
        m_Doc.EndTableRow();
      }
      m_Doc.EndTable();
      LeaveLinesSpace(1, true);
    }

    /// <summary>
    /// Runs the sections in order, so an exception in one of them skips all later ones. Any
    /// exception yields false, and the error window is shown only when debug mode is on; otherwise
    /// the failure is silent apart from the return value.
    /// </summary>
    protected override bool CreateChapter2(ReportType RepType)
    {
      try
      {
        Create2_1(RepType);  //SERVIX - 2.1)
        Create2_2(RepType);  //RELACIÓ DE BARRES SUPERIORS I INFERIORS - 2.2)
        Create2_3(RepType);  //TAULES ENVOLVENTS DE SECCIONS CRÍTIQUES - 2.3)
        return true;
      }
      catch (Exception e)
      {
        if (_settSvc.IsDebugMode())
        {
          _winSvc.ShowErrorWindow(_resSvc.GetRepString("Err_Report") + " -Chap2-", "",
            Errors.GetError(e, true, false));
        }
        return false;
      }
    }

    //-- 2.1)
    private void Create2_1(ReportType RepType)
    {
      // The chapter heading's page weight adds both heading weights, because the section heading
      // follows it at once.
      AddParagraph(_resSvc.GetRepString("Title_2"), header1Style, 1,
          AddingToPage(_header1Weight + _header2Weight + 3, 10));
      AddParagraph(_resSvc.GetRepString("Title_2_1"), header2Style);
      m_Doc.StartParagraph();
      m_Doc.AddTextRun(String.Format("{0}: ", _resSvc.GetRepString("Note")), boldStyle);
      m_Doc.AddTextRun(_resSvc.GetRepString("Chap_2_1_Text1"), normalStyle);
      m_Doc.EndParagraph();
      LeaveLinesSpace(1);

      // Only Detailed reports write the per-case and per-combination reaction tables. The envelope
      // data is still gathered for every report type, because the envelope table at the end is
      // always written.
      bool WithFinalSolution = RepType == ReportType.Detailed;

      if (WithFinalSolution)
      {
        AddTable(5, 50, ParagraphAlignment.Center);
        //TITOL CASOS DE SERVICIO
        AddingToPage(_tblRow);
        m_Doc.StartTableRow(headerRowProps);
        AddHeader(_resSvc.GetRepString("LoadingCases"), 5);
        m_Doc.EndTableRow();
        //---
        AddingToPage(_tblRow);
        m_Doc.StartTableRow(headerRowProps);
        AddHeader(_resSvc.GetRepString("Support"));
        AddHeader(_resSvc.GetRepString("Permanent") + " (kN)");
        AddHeader(_resSvc.GetRepString("Imposed") + " (kN)");
        AddHeader(_resSvc.GetRepString("Wind") + " (kN)");
        AddHeader(_resSvc.GetRepString("Snow") + " (kN)");
        m_Doc.EndTableRow();
      }

      // The support count comes from the first reaction block, and every block and combination is
      // indexed by the same support position. First throws if RECNUML is empty, and CreateChapter2
      // then returns false.
      int numPoints = Model.Results.RECNUML.First().RecNumsp.Count();

      //CREAREM LLISTA PER ENVOLVENTS
      var detailList = new List<Dictionary<string, Combination>>();

      //OMplim les dades
      for (int i = 0; i < numPoints; i++)
      {
        // One dictionary per support, filled later with the combinations that give its largest
        // ("max") and smallest ("min") reaction.
        detailList.Add(new Dictionary<string, Combination>());
        if (WithFinalSolution)
        {
          AddingToPage(_tblRow);
          m_Doc.StartTableRow();
          // The support label drops every "N" from the node name, e.g. "N12" becomes "12".
          AddCell(Model.Results.RECNUML.First().RecNumsp[i].INOD.Replace("N", string.Empty), -1, centerProps);
          // One cell per reaction block follows the support cell, so a row fills the five columns
          // when RECNUML holds four blocks in the order of the headers.
          foreach (Res_Block item in Model.Results.RECNUML)
          {
            AddCell(Units.ConvertTo(Units.Types.KN, item.RecNumsp[i].REAC[2], Units.Types.KN).GetOutAccString(m_UseAmDigitRule), -1, centerProps);
          }
          m_Doc.EndTableRow();
        }
      }
      if (WithFinalSolution)
      {
        m_Doc.EndTable();
        LeaveLinesSpace(1, true);
      }

      //TEXTE L'ENVOLVENT
      int numCombinations = Model.Results.Combinations.Where(i => i.Type.Equals(Defaults.ST_COMB_ULS)).Count();
      // The integer division is rounded up by the empty loop below. For example, 23 ULS
      // combinations with a limit of 10 give 2, then 3. A limit of 0 throws DivideByZeroException.
      int numTables = numCombinations / this.m_MaxCombinationsPerTable;
      int combIndex = 0;
      //AFEGIM 1 TAULA SI NO S'HA DIVIDIT EXACTAMENT
      for (; numTables * m_MaxCombinationsPerTable < numCombinations; numTables++) { }

      for (int numTaula = 0; (numTaula < numTables && combIndex < numCombinations); numTaula++)
      {
        List<Combination> combsToShow;
        // Full tables take exactly the limit, and the last table takes whatever remains. With 23
        // and 10, the tables start at 0 and 10, then 20 + 10 is not below 23, so Skip(20) yields
        // the last 3.
        if (combIndex + m_MaxCombinationsPerTable < numCombinations)
        {
          // Ordering by Id keeps the Skip/Take windows of successive tables from overlapping or
          // leaving gaps.
          combsToShow = Model.Results.Combinations.Where(c => c.Type.Equals(Defaults.ST_COMB_ULS)).OrderBy(c => c.Id).Skip(combIndex).Take(m_MaxCombinationsPerTable).ToList();
        }
        else //SENSE COmpletar TAULA
        {
          combsToShow = Model.Results.Combinations.Where(c => c.Type.Equals(Defaults.ST_COMB_ULS)).OrderBy(c => c.Id).Skip(combIndex).ToList();
        }
        combIndex += combsToShow.Count;
        if (WithFinalSolution)
        {
          // One column per combination plus the support column.
          AddTable(combsToShow.Count + 1, 100, ParagraphAlignment.Center);
          //TITOL ENVOLVENTS ULS
          AddingToPage(_tblRow);
          m_Doc.StartTableRow(headerRowProps);
          AddHeader(_resSvc.GetRepString("ULSCombinations"), combsToShow.Count + 1);
          m_Doc.EndTableRow();
          //---
          AddingToPage(_tblRow);
          m_Doc.StartTableRow(headerRowProps);
          AddHeader(_resSvc.GetRepString("Support"));
          foreach (Combination comb in combsToShow)
          {
            AddHeader(_resSvc.GetLocalizedLoadingCaseName(comb.IdName, false) + " (kN)");
          }
          m_Doc.EndTableRow();
        }
        for (int i = 0; i < numPoints; i++)
        {
          if (WithFinalSolution)
          {
            AddingToPage(_tblRow);
            m_Doc.StartTableRow();
            // The support label is read from the first shown combination, so all combinations must
            // list reactions in the same support order.
            AddCell(combsToShow.First().Reactions[i].NodeId.ToString(), -1, centerProps);
          }
          foreach (Combination comb in combsToShow)
          {
            #region Diccionari Env

            // The first combination seen for a support sets both extremes. Later ones replace them
            // only on a strictly larger or smaller vertical reaction (Results[2]), so a tie keeps
            // the earlier combination, which has the lower Id.
            if (detailList[i].Count == 0)
            {
              detailList[i].Add("max", comb);
              detailList[i].Add("min", comb);
            }
            else
            {
              if (detailList[i]["max"].Reactions[i].Results[2] < comb.Reactions[i].Results[2])
              {
                detailList[i]["max"] = comb;
              }
              if (detailList[i]["min"].Reactions[i].Results[2] > comb.Reactions[i].Results[2])
              {
                detailList[i]["min"] = comb;
              }
            }
            #endregion Diccionari Env

            if (WithFinalSolution)
            {
              AddCell(Units.ConvertTo(Units.Types.KN, comb.Reactions[i].Results[2], Units.Types.KN).GetOutAccString(m_UseAmDigitRule), -1, centerProps);
            }
          }
          if (WithFinalSolution)
            m_Doc.EndTableRow();
        }
        if (WithFinalSolution)
        {
          m_Doc.EndTable();
          LeaveLinesSpace(1, true);
        }
      }
      //-ENVOLVENT
      AddTable(5, 75, ParagraphAlignment.Center);
      //TITOL ENVOLVENTS ULS
      AddingToPage(_tblRow);
      m_Doc.StartTableRow(headerRowProps);
      AddHeader(_resSvc.GetRepString("EnvelopesULS"), 5);
      m_Doc.EndTableRow();
      //---
      AddingToPage(_tblRow);
      m_Doc.StartTableRow(headerRowProps);
      // The support header has no bottom border and the empty header below it has no top border,
      // so the two cells look like one cell spanning both header rows.
      AddHeader(_resSvc.GetRepString("Support"), -1, TableBorderSides.Top | TableBorderSides.Left | TableBorderSides.Right);
      // Max and Min each span two columns, for the value and for the combination name.
      AddHeader(_resSvc.GetRepString("Max"), 2);
      AddHeader(_resSvc.GetRepString("Min"), 2);
      m_Doc.EndTableRow();
      //----
      AddingToPage(_tblRow);
      m_Doc.StartTableRow(headerRowProps);
      AddHeader(string.Empty, -1, TableBorderSides.Left | TableBorderSides.Bottom | TableBorderSides.Right);
      AddHeader(_resSvc.GetRepString("RValue") + " (kN)");
      AddHeader(_resSvc.GetRepString("Combination"));
      AddHeader(_resSvc.GetRepString("RValue") + " (kN)");
      AddHeader(_resSvc.GetRepString("Combination"));
      m_Doc.EndTableRow();
      //-----------
      foreach (var dict in detailList)
      {
        AddingToPage(_tblRow);
        m_Doc.StartTableRow();
        // IndexOf finds the row's support position, because each dictionary is a distinct
        // instance. If no ULS combination exists, the dictionaries stay empty, the "max" lookup
        // throws, and CreateChapter2 returns false.
        AddCell(dict["max"].Reactions[detailList.IndexOf(dict)].NodeId.ToString(), -1, centerProps);
        AddCell(Units.ConvertTo(Units.Types.KN, dict["max"].Reactions[detailList.IndexOf(dict)].Results[2], Units.Types.KN).GetOutAccString(m_UseAmDigitRule), -1, centerProps);
        AddCell(_resSvc.GetLocalizedLoadingCaseName(dict["max"].IdName, false), -1, centerProps);
        AddCell(Units.ConvertTo(Units.Types.KN, dict["min"].Reactions[detailList.IndexOf(dict)].Results[2], Units.Types.KN).GetOutAccString(m_UseAmDigitRule), -1, centerProps);
        AddCell(_resSvc.GetLocalizedLoadingCaseName(dict["min"].IdName, false), -1, centerProps);
        m_Doc.EndTableRow();
      }

      m_Doc.EndTable();

      LeaveLinesSpace(1, true);
    }

    //-- 2.2)
    private void Create2_2(ReportType RepType)
    {
      AddParagraph(_resSvc.GetRepString("Title_2_2"), header2Style,
          1, AddingToPage(_header2Weight + 3, 5));
      m_Doc.StartParagraph();
      m_Doc.AddTextRun(String.Format("{0}: ", _resSvc.GetRepString("Note")), boldStyle);
      m_Doc.AddTextRun(_resSvc.GetRepString("Chap_2_2_Text1"), normalStyle);
      m_Doc.EndParagraph();
      LeaveLinesSpace(1);

      // minDisp starts at double.MaxValue and maxDisp at double.MinValue (the most negative
      // double), so the first displacement replaces both.
      int minCombId = -1, maxCombId = -1, minNodeId = -1, maxNodeId = -1;
      double minDisp = double.MaxValue, maxDisp = Double.MinValue;

      var WithFinalSolution = RepType == ReportType.Detailed;

      #region Creem Diccionari
      var detailList = new List<Dictionary<string, Combination>>();
      // Every combination is scanned here, not only those of one type as in section 2.1.
      foreach (Combination comb in Model.Results.Combinations)
      {
        // Dictionaries are created once, from the first combination, one per displacement. Later
        // combinations must list displacements in the same node order and have no more entries, or
        // indexing detailList fails.
        if (detailList.Count == 0)
        {
          foreach (Displacement disp in comb.Disps)
          {
            detailList.Add(new Dictionary<string, Combination>());
            detailList[detailList.Count - 1].Add("max", comb);
            detailList[detailList.Count - 1].Add("min", comb);
          }
        }
        for (int i = 0; i < comb.Disps.Count; i++)
        {
          // The same strict comparison as for reactions: a tie keeps the combination found first.
          if (detailList[i]["max"].Disps[i].Results[2] < comb.Disps[i].Results[2])
          {
            detailList[i]["max"] = comb;
          }
          if (detailList[i]["min"].Disps[i].Results[2] > comb.Disps[i].Results[2])
          {
            detailList[i]["min"] = comb;
          }

          // Alongside the per-node envelope, the single largest and smallest vertical displacement
          // over all nodes and combinations are tracked with their combination and node.
          if (comb.Disps[i].Results[2] > maxDisp)
          {
            maxCombId = comb.Id;
            maxDisp = comb.Disps[i].Results[2];
            maxNodeId = comb.Disps[i].NodeId;
          }
          if (comb.Disps[i].Results[2] < minDisp)
          {
            minCombId = comb.Id;
            minDisp = comb.Disps[i].Results[2];
            minNodeId = comb.Disps[i].NodeId;
          }
        }
      }

      #endregion Creem Diccionari

      // The per-node envelope table is written only for Detailed reports.
      if (WithFinalSolution)
      {
        //-ENVOLVENT
        AddTable(5, 75, ParagraphAlignment.Center);
        //TITOL ENVOLVENTS ELS
        AddingToPage(_tblRow);
        m_Doc.StartTableRow(headerRowProps);
        AddHeader(_resSvc.GetRepString("EnvelopesSLS"), 5);
        m_Doc.EndTableRow();
        //-TITOLS
        AddingToPage(_tblRow);
        m_Doc.StartTableRow(headerRowProps);
        AddHeader(_resSvc.GetRepString("Node"), -1, TableBorderSides.Top | TableBorderSides.Left | TableBorderSides.Right);
        AddHeader(_resSvc.GetRepString("Max"), 2);
        AddHeader(_resSvc.GetRepString("Min"), 2);
        m_Doc.EndTableRow();
        //---
        AddingToPage(_tblRow);
        m_Doc.StartTableRow(headerRowProps);
        AddHeader(string.Empty, -1, TableBorderSides.Left | TableBorderSides.Bottom | TableBorderSides.Right);
        AddHeader(_resSvc.GetRepString("WValue") + " (mm)");
        AddHeader(_resSvc.GetRepString("Combination"));
        AddHeader(_resSvc.GetRepString("WValue") + " (mm)");
        AddHeader(_resSvc.GetRepString("Combination"));
        m_Doc.EndTableRow();
        //Deixem totes les envolvents
        for (int i = 0; i < detailList.Count; i++)
        {
          AddingToPage(_tblRow);
          m_Doc.StartTableRow();
          // The node label is taken from the max combination's displacement at the same position.
          AddCell(detailList[i]["max"].Disps[i].NodeId.ToString(), -1, centerProps);
          AddCell(detailList[i]["max"].Disps[i].Results[2].GetOutAccString(m_UseAmDigitRule), -1, centerProps);
          AddCell(_resSvc.GetLocalizedLoadingCaseName(detailList[i]["max"].IdName, false), -1, centerProps);
          AddCell(detailList[i]["min"].Disps[i].Results[2].GetOutAccString(m_UseAmDigitRule), -1, centerProps);
          AddCell(_resSvc.GetLocalizedLoadingCaseName(detailList[i]["min"].IdName, false), -1, centerProps);
          m_Doc.EndTableRow();
        }
        m_Doc.EndTable();

        LeaveLinesSpace(1, true);
      }
      //-TABLA MAX I MIN FINALS
      AddTable(4, 60, ParagraphAlignment.Center);
      AddingToPage(_tblRow);
      m_Doc.StartTableRow(headerRowProps);
      AddHeader(_resSvc.GetRepString("EnvelopesSLS"), 4);
      m_Doc.EndTableRow();
      //--TITOLS
      AddingToPage(_tblRow);
      m_Doc.StartTableRow(headerRowProps);
      AddHeader(_resSvc.GetRepString("Max") + "/" + _resSvc.GetRepString("Min"));
      AddHeader(_resSvc.GetRepString("WValue") + " (mm)");
      AddHeader(_resSvc.GetRepString("Node"));
      AddHeader(_resSvc.GetRepString("Combination"));
      m_Doc.EndTableRow();

      // If there are no combinations, maxCombId stays -1, First throws, and the chapter fails. The
      // displacement is looked up again by node Id to recover its value.
      Combination maxComb = Model.Results.Combinations.First(i => i.Id == maxCombId);
      Displacement aux = maxComb.Disps.First(i => i.NodeId == maxNodeId);
      //--
      AddingToPage(_tblRow);
      m_Doc.StartTableRow();
      // The four cell widths 25+25+15+35 add up to 100.
      AddCell(_resSvc.GetRepString("Max"), 25, centerProps);
      AddCell(aux.Results[2].GetOutAccString(m_UseAmDigitRule), 25, centerProps);
      AddCell(aux.NodeId.ToString(), 15, centerProps);
      AddCell(_resSvc.GetLocalizedLoadingCaseName(maxComb.IdName, false), 35, centerProps);
      m_Doc.EndTableRow();

      // The minimum row repeats the lookup with the tracked minimum combination and node.
      Combination minComb = Model.Results.Combinations.First(i => i.Id == minCombId);
      aux = minComb.Disps.First(i => i.NodeId == minNodeId);
      //--
      AddingToPage(_tblRow);
      m_Doc.StartTableRow();
      AddCell(_resSvc.GetRepString("Min"), 25, centerProps);
      AddCell(aux.Results[2].GetOutAccString(m_UseAmDigitRule), 25, centerProps);
      AddCell(aux.NodeId.ToString(), 15, centerProps);
      AddCell(_resSvc.GetLocalizedLoadingCaseName(minComb.IdName, false), 35, centerProps);
      m_Doc.EndTableRow();

      m_Doc.EndTable();

      LeaveLinesSpace(1, true);
    }
  }
}
