/*
 * Builds the check-summary chapter of the PDF report from the model's section and member checks,
 * and writes section data paragraphs that reuse its results. Create3_1 makes one pass over
 * Model.Results.SectionChecks and two passes over Model.Results.MemberChecks, first in-plane and
 * then out-of-plane. Depending on the report type it writes a detailed row per check, and whatever
 * the type it keeps the check with the highest criterion for each member type in the shared Max
 * field. Once all passes are done, those maxima fill summary tables that were created at the
 * start. WriteSecData reads the same Max entries, so Create3_1 must run before it in a report.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Report.Table;
using Infragistics.Documents.Reports.Report.Text;

using TrussesPlus;
using TP_Common.Enums;
using TP_Models.Loads;
using TP_Models.Structural;
using TP_Models.Sections;
using MathLib.Tools;

using ReportType = TP_Common.Enums.AppTypes.ReportType;
using MemberType = TP_Common.Enums.AppTypes.MemberType;

#endregion


namespace TrussesPlus.Reports
{

    public partial class PDFReportsService:BaseReporter
    {
        #region Private Methods

        /// <summary>
        /// The report type sets two flags. Synthesis writes no tables and only fills Max. Detailed
        /// writes both the summary tables and the per-check tables. Any other type writes only the
        /// summary tables.
        /// </summary>
        private void Create3_1(ReportType RepType)
        {
            // The chain only holds the chapter title and the summary introduction. Every later
            // table and spacer is added without it.
            var chain = (IChain)section.AddChain();
            // A synthesis report leaves out the chapter heading but still builds Max below.
            if ( RepType != ReportType.Synthesis )
                AddText(_resSvc.GetRepString("Title_3"), header1Style, TextAlignment.Left, 2, chain);

            ITableRow row = null;
            ITable table = null;
            ITable tbUB = null;
            ITable tbLB = null;
            ITable tbBr = null;
            Beam beam;
            Combination comb;
            // BRACING's integer value is used as the last index, so Max gets (int)BRACING + 1
            // entries. Each beam's type is later cast to int and used directly as an index into
            // that list.
            var endMem = (int)MemberType.BRACING;
            bool oneRep =  RepType != ReportType.Synthesis;
            bool twoRep = RepType == ReportType.Detailed;
            // Tuple layout for each entry: Item1 beam id, Item2 criterion, Item3 axial force,
            // Item4 combination IdName, Item5 beam name or position span, Item6 section name. Each
            // member type has one entry per check kind, under the keys "sec", "in" and "out".
            Max = new List < Dictionary < string , Tuple < int , double , double , string , string , string >> >();
            for ( int i = 0 ; i <= endMem ; i++ )
            {
                // Every slot starts with criterion -1. Any real criterion of 0 or more replaces it
                // on the first comparison, and a slot still at -1 after the passes means no result
                // was recorded. The summary prints "-" for such a slot.
                Max.Add
                (
                 new Dictionary < string , Tuple < int , double , double , string , string , string >>
                 {
                  {
                      "sec" ,
                      new Tuple < int , double , double , string , string , string > ( -1 , -1 , -1 , "" , "" , "" )
                  } ,
                  {
                      "in" ,
                      new Tuple < int , double , double , string , string , string > ( -1 , -1 , -1 , "" , "" , "" )
                  } ,
                  {
                      "out" ,
                      new Tuple < int , double , double , string , string , string > ( -1 , -1 , -1 , "" , "" , "" )
                  }
                 }
                );
            }

            #region Rep1

            // The three summary tables are created here, before any detailed table, but get their
            // rows only at the end, once Max is complete.
            if ( oneRep )
            {
                AddText(_resSvc.GetRepString("Title_3_1"), header2Style, TextAlignment.Left, 2, chain);
                AddText(_resSvc.GetRepString("Chap_3_1_Text1"), normalStyle, TextAlignment.Left, 2, chain);
                // Prints the buckling length factor held in the model under the key "k".
                AddText($"{_resSvc.GetRepString("BucklingLenFactor")} = {Model.GetSafetyFactorValue("k")}" , boldStyle , TextAlignment.Left , 2 , chain);
                // Each summary table has four columns: a row label, then cross-section, in-plane
                // and out-of-plane results. These match the four cells added per row in the final
                // loop.
                tbUB = Add2HeaderTable($"{_resSvc.GetRepString("PhysicalBar")}: {_resSvc.GetRepString("UpperChord")}" );
                AddHeader(tbUB , _resSvc.GetRepString("Results") , TextAlignment.Center);
                AddHeader(tbUB , _resSvc.GetRepString("CrossSecRes") , TextAlignment.Center);
                AddHeader(tbUB , _resSvc.GetRepString("InPlaneRes") , TextAlignment.Center);
                AddHeader(tbUB , _resSvc.GetRepString("OutPlaneRes") , TextAlignment.Center);
                // An empty paragraph acts as a spacer between consecutive tables.
                AddText(string.Empty , normalStyle , TextAlignment.Left , 2);

                tbLB = Add2HeaderTable($"{_resSvc.GetRepString("PhysicalBar")}: {_resSvc.GetRepString("LowerChord")}" );
                AddHeader(tbLB , _resSvc.GetRepString("Results") , TextAlignment.Center);
                AddHeader(tbLB , _resSvc.GetRepString("CrossSecRes") , TextAlignment.Center);
                AddHeader(tbLB , _resSvc.GetRepString("InPlaneRes") , TextAlignment.Center);
                AddHeader(tbLB , _resSvc.GetRepString("OutPlaneRes") , TextAlignment.Center);
                AddText(string.Empty , normalStyle , TextAlignment.Left , 2);

                tbBr = Add2HeaderTable($"{_resSvc.GetRepString("PhysicalBar")}: {_resSvc.GetRepString("Bracings")}" );
                AddHeader(tbBr , _resSvc.GetRepString("Results") , TextAlignment.Center);
                AddHeader(tbBr , _resSvc.GetRepString("CrossSecRes") , TextAlignment.Center);
                AddHeader(tbBr , _resSvc.GetRepString("InPlaneRes") , TextAlignment.Center);
                AddHeader(tbBr , _resSvc.GetRepString("OutPlaneRes") , TextAlignment.Center);
                AddText(string.Empty , normalStyle , TextAlignment.Left , 2);
            }
            #endregion
            #region Rep2
            if ( twoRep )
            {
                AddText(_resSvc.GetRepString("Chap_3_1_Text2") , normalStyle , TextAlignment.Left , 2);
                AddText(_resSvc.GetRepString("Chap_3_1_Text3") , normalStyle , TextAlignment.Left , 2);
                // The column widths 17+10+17+17+24+15 add up to 100. Keep that total if a column
                // is changed.
                table = Add2HeaderTable(_resSvc.GetRepString("CrossSecRes"));
                AddHeader(table , _resSvc.GetRepString("PhysicalBar") , TextAlignment.Center , 17);
                AddHeader(table , _resSvc.GetRepString("Beam") , TextAlignment.Center , 10);
                AddHeader(table , _resSvc.GetRepString("Section") , TextAlignment.Center , 17);
                AddHeader(table , _resSvc.GetRepString("Class") , TextAlignment.Center , 17);
                AddHeader(table , _resSvc.GetRepString("CrossSecRes") , TextAlignment.Center , 24);
                AddHeader(table , _resSvc.GetRepString("Combination") , TextAlignment.Center , 15);
            }

            #endregion

            // firstRun is passed by ref to AddPhyCell on every detailed row. It is never reset, so
            // its value carries over from the cross-section table into the in-plane and
            // out-of-plane tables.
            MemberType firstRun = MemberType.BRACING;
            int phyMemb;
            double max;
            // This runs for every report type, because the Max update at its end is needed by the
            // summary tables and by WriteSecData.
            foreach ( var res in Model.Results.SectionChecks )
            {
                beam = Model.GetBeam(res.BeamId);
                phyMemb = (int)beam.Type;
                // A positive CombinationId picks that combination. Zero or a negative id falls
                // back to the first combination whose Type equals the default ULS type. First
                // throws if neither finds a match.
                comb = res.CombinationId > 0
                          ? Model.Results.Combinations.First(i => i.Id == res.CombinationId)
                          : Model.Results.Combinations.First(i => i.Type.Equals(Defaults.ST_COMB_ULS));
                #region Rep2

                if ( twoRep )
                {
                    row = table.AddRow();
                    AddPhyCell(row , beam.Type , ref firstRun , 17);
                    AddCell(row , beam.FullName , normalStyle , TextAlignment.Center , 10);
                    AddCell(row , beam.Section.Name , normalStyle , TextAlignment.Center , 17);
                    // A negative check type is printed as a section in tension instead of its
                    // cross-section class.
                    if ( res.Type < 0 )
                    {
                        AddCell(row , _resSvc.GetRepString("SectionInTension") , normalStyle , TextAlignment.Center , 17);
                    }
                    else
                    {
                        AddCell(row , res.Classifier.Class.ToString() , normalStyle , TextAlignment.Center , 17);
                    }

                    // Criteria above 1 are printed in red. For example, 1.02 is red and 1.00 stays
                    // normal.
                    AddCell(row , res.MaxCriterion.GetOutAccString(m_UseAmDigitRule , 3) , res.MaxCriterion > 1 ? redStyle : normalStyle , TextAlignment.Center , 24);
                    AddCell(row , _resSvc.GetLocalizedLoadingCaseName(comb.IdName , false) , normalStyle , TextAlignment.Center , 15);
                }


                #endregion

                // The comparison is strict, so on a tie the earlier check is kept. With criteria
                // 0.8 and then 0.8 for the same member type, the first beam stays recorded.
                if ( Max[phyMemb]["sec"].Item2 < res.MaxCriterion )
                {
                    // The axial value is the Results[1] entry of this beam's effort in the chosen
                    // combination, multiplied by 1000. The summary converts the stored value from
                    // N to kN when printing it.
                    max = comb.Efforts.First(i => i.BeamId == beam.Id).Results[1] * 1000.0;
                    Max[phyMemb]["sec"] = new Tuple < int , double , double , string , string , string >
                                          (beam.Id , res.MaxCriterion , max , comb.IdName , beam.FullName , beam.Section.Name);
                }
            }


            #region Rep2

            // From here on, `table` points at the in-plane table, so the rows added in the next
            // loop land there. The widths again add up to 100.
            if ( twoRep )
            {
                AddText(string.Empty , normalStyle , TextAlignment.Left , 2);
                table = Add2HeaderTable(_resSvc.GetRepString("InPlaneRes"));
                AddHeader(table , _resSvc.GetRepString("PhysicalBar") , TextAlignment.Center , 17);
                AddHeader(table , _resSvc.GetRepString("ConPositions") , TextAlignment.Center , 13);
                AddHeader(table , _resSvc.GetRepString("Section") , TextAlignment.Center , 20);
                AddHeader(table , $"{_resSvc.GetRepString("BucklingLen")} (m)" , TextAlignment.Center , 15);
                AddHeader(table , _resSvc.GetRepString("BucklingRes") , TextAlignment.Center , 20);
                AddHeader(table , _resSvc.GetRepString("Combination") , TextAlignment.Center , 15);
            }

            #endregion


            foreach ( var ph in Model.Results.MemberChecks )
            {
                foreach ( var res in ph.InPlane )
                {
                    // A member check can span several beams. The first beam supplies the member
                    // type, the name and the section.
                    beam = Model.GetBeam(res.Beams.First());
                    phyMemb = (int)beam.Type;
                    #region Rep2

                    if ( twoRep )
                    {
                        row = table.AddRow();
                        AddPhyCell(row , beam.Type , ref firstRun , 17);
                        // Dashes in the beam name are swapped for commas to fill the
                        // connection-positions column.
                        AddCell(row , beam.FullName.Replace("-" , ",") , normalStyle , TextAlignment.Center , 13);
                        AddCell(row , beam.Section.Name , normalStyle , TextAlignment.Center , 20);
                        AddCell(row , res.Length.GetOutAccString(m_UseAmDigitRule , 3) , normalStyle , TextAlignment.Center , 15);
                    }

                    #endregion


                    // A result with zero criterion and zero Ned is shown as a member in tension.
                    // No combination is looked up and Max is not touched for it. A member type
                    // whose in-plane results are all like this keeps its -1 sentinel.
                    if ( res.Criterion == 0 && res.Ned == 0 )
                    {
                        #region Rep2

                        if ( twoRep )

                        {
                            AddCell(row , _resSvc.GetRepString("MemberInTension") , normalStyle , TextAlignment.Center , 20);
                            AddCell(row , "-" , normalStyle , TextAlignment.Center , 15);
                        }

                        #endregion
                    }
                    else
                    {
                        // The combination is found by the id stored on the result. First throws if
                        // no combination has that id.
                        comb = Model.Results.Combinations.First(i => i.Id == res.Combination);

                        #region Rep2

                        if ( twoRep )

                        {
                            AddCell(row , res.Criterion.GetOutAccString(m_UseAmDigitRule , 3) , res.Criterion > 1 ? redStyle : normalStyle , TextAlignment.Center , 20);
                            AddCell(row , _resSvc.GetLocalizedLoadingCaseName(comb.IdName , false) , normalStyle , TextAlignment.Center , 15);
                        }

                        #endregion

                        // For in-plane and out-of-plane slots, Item3 takes res.Ned directly, with
                        // no scaling like the section pass uses.
                        if ( Max[phyMemb]["in"].Item2 < res.Criterion )
                        {
                            max = comb.Efforts.First(i => i.BeamId == beam.Id).Results[1];
                            Max[phyMemb]["in"] = new Tuple < int , double , double , string , string , string > (beam.Id , res.Criterion , res.Ned , comb.IdName , beam.FullName , beam.Section.Name);
                        }
                    }
                }
            }

            #region Rep2

            if ( twoRep )
            {
                AddText(string.Empty , normalStyle , TextAlignment.Left , 2);
                table = Add2HeaderTable(_resSvc.GetRepString("OutPlaneRes"));
                AddHeader(table , _resSvc.GetRepString("PhysicalBar") , TextAlignment.Center , 17);
                AddHeader(table , _resSvc.GetRepString("ConPositions") , TextAlignment.Center , 13);
                AddHeader(table , _resSvc.GetRepString("Section") , TextAlignment.Center , 20);
                AddHeader(table , $"{_resSvc.GetRepString("BucklingLen")} (m)" , TextAlignment.Center , 15);
                AddHeader(table , _resSvc.GetRepString("BucklingRes") , TextAlignment.Center , 20);
                AddHeader(table , _resSvc.GetRepString("Combination") , TextAlignment.Center , 15);
            }

            #endregion


            // Mirrors the in-plane pass, but writes to the out-of-plane table and fills the "out"
            // slots.
            foreach ( var ph in Model.Results.MemberChecks )
            {
                foreach ( var res in ph.OutPlane )
                {
                    beam = Model.GetBeam(res.Beams.First());
                    // The last beam in the result supplies the end point. The position is shown as
                    // the first beam's Start and the last beam's End, so a result over several
                    // beams shows its whole span.
                    Beam beam2 = Model.GetBeam(res.Beams.Last());
                    phyMemb = (int)beam.Type;

                    #region Rep2

                    if ( twoRep )
                    {
                        row = table.AddRow();
                        AddPhyCell(row , beam.Type , ref firstRun , 17);
                        // If the result has only one beam, beam and beam2 are the same beam, and
                        // the cell shows that beam's own Start and End.
                        AddCell(row , $"{beam.Start} , {beam2.End}" , normalStyle , TextAlignment.Center , 13);
                        AddCell(row , beam.Section.Name , normalStyle , TextAlignment.Center , 20);
                        AddCell(row , res.Length.GetOutAccString(m_UseAmDigitRule , 3) , normalStyle , TextAlignment.Center , 15);
                    }

                    #endregion


                    if ( res.Criterion == 0 && res.Ned == 0 )
                    {
                        #region Rep2

                        if ( twoRep )

                        {
                            AddCell(row , _resSvc.GetRepString("MemberInTension") , normalStyle , TextAlignment.Center , 20);
                            AddCell(row , "-" , normalStyle , TextAlignment.Center , 15);
                        }

                        #endregion
                    }
                    else
                    {
                        comb = Model.Results.Combinations.First(i => i.Id == res.Combination);

                        #region Rep2

                        if ( twoRep )

                        {
                            AddCell(row , res.Criterion.GetOutAccString(m_UseAmDigitRule , 3) , res.Criterion > 1 ? redStyle : normalStyle , TextAlignment.Center , 20);
                            AddCell(row , _resSvc.GetLocalizedLoadingCaseName(comb.IdName , false) , normalStyle , TextAlignment.Center , 15);
                        }

                        #endregion

                        if ( Max[phyMemb]["out"].Item2 < res.Criterion )
                        {
                            max = comb.Efforts.First(i => i.BeamId == beam.Id).Results[1];
                            // Here Item5 stores the start/end span text instead of the beam name,
                            // so the summary Beam row shows the span for out-of-plane results.
                            Max[phyMemb]["out"] = new Tuple < int , double , double , string , string , string >
                                                  (beam.Id , res.Criterion , res.Ned , comb.IdName , $"{beam.Start} , {beam2.End}" , beam.Section.Name);
                        }
                    }
                }
            }

            #region Rep1

            // The summary loop runs over every member-type index in Max and appends rows to the
            // table for that type.
            if ( oneRep )
            {
                for ( int i = 0 ; i < Max.Count ; i++ )
                {
                    // Maps the index back to a member type to pick which of the three summary
                    // tables receives the rows.
                    switch ( (MemberType)i )
                    {
                        case MemberType.BRACING:
                            table = tbBr;
                            break;
                        case MemberType.UPPER_CHORD:
                            table = tbUB;
                            break;
                        case MemberType.LOWER_CHORD:
                            table = tbLB;
                            break;
                    }

                    // Each member type gets six rows: combination, beam, section, axial force,
                    // resistance and verdict. Each row has a label cell plus one cell per check
                    // kind.
                    row = table.AddRow();
                    AddCell(row , _resSvc.GetRepString("CombinationULS") , normalStyle , TextAlignment.Center);
                    // The cross-section column is printed as it stands. The in-plane and
                    // out-of-plane columns first test the -1 sentinel.
                    AddCell(row , _resSvc.GetLocalizedLoadingCaseName(Max[i]["sec"].Item4 , false) , normalStyle , TextAlignment.Center);
                    // A criterion of 0 or more means a result was stored. Otherwise the cell shows
                    // "-".
                    AddCell(row , Max[i]["in"].Item2 >= 0 ? _resSvc.GetLocalizedLoadingCaseName(Max[i]["in"].Item4 , false) : "-" , normalStyle , TextAlignment.Center);
                    AddCell(row , Max[i]["out"].Item2 >= 0 ? _resSvc.GetLocalizedLoadingCaseName(Max[i]["out"].Item4 , false) : "-" , normalStyle , TextAlignment.Center);

                    row = table.AddRow();
                    AddCell(row , _resSvc.GetRepString("Beam") , normalStyle , TextAlignment.Center);
                    AddCell(row , Max[i]["sec"].Item5 , normalStyle , TextAlignment.Center);
                    AddCell(row , Max[i]["in"].Item2 >= 0 ? Max[i]["in"].Item5 : "-" , normalStyle , TextAlignment.Center);
                    AddCell(row , Max[i]["out"].Item2 >= 0 ? Max[i]["out"].Item5 : "-" , normalStyle , TextAlignment.Center);

                    row = table.AddRow();
                    AddCell(row , _resSvc.GetRepString("Section") , normalStyle , TextAlignment.Center);
                    AddCell(row , Max[i]["sec"].Item6 , normalStyle , TextAlignment.Center);
                    AddCell(row , Max[i]["in"].Item2 >= 0 ? Max[i]["in"].Item6 : "-" , normalStyle , TextAlignment.Center);
                    AddCell(row , Max[i]["out"].Item2 >= 0 ? Max[i]["out"].Item6 : "-" , normalStyle , TextAlignment.Center);

                    // Item3 is converted from N to kN for display, so a stored 12500 is shown as
                    // 12.5.
                    row = table.AddRow();
                    AddCell(row , $"{_resSvc.GetRepString("AxialRes")} (kN)" , normalStyle , TextAlignment.Center);
                    AddCell(row , Units.ConvertTo(Units.Types.N , Max[i]["sec"].Item3 , Units.Types.KN).GetOutAccString(m_UseAmDigitRule , 3) , normalStyle , TextAlignment.Center);
                    AddCell(row , Max[i]["in"].Item2 >= 0 ? Units.ConvertTo(Units.Types.N , Max[i]["in"].Item3 , Units.Types.KN).GetOutAccString(m_UseAmDigitRule , 3) : "-" , normalStyle , TextAlignment.Center);
                    AddCell(row , Max[i]["out"].Item2 >= 0 ? Units.ConvertTo(Units.Types.N , Max[i]["out"].Item3 , Units.Types.KN).GetOutAccString(m_UseAmDigitRule , 3) : "-" , normalStyle , TextAlignment.Center);

                    row = table.AddRow();
                    AddCell(row , _resSvc.GetRepString("Resistance") , normalStyle , TextAlignment.Center);
                    AddCell(row , Max[i]["sec"].Item2.GetOutAccString(m_UseAmDigitRule , 3) , normalStyle , TextAlignment.Center);
                    // In-plane and out-of-plane slots left at -1 show the member-in-tension text
                    // here, not a number.
                    AddCell(row , Max[i]["in"].Item2>=0 ? Max[i]["in"].Item2.GetOutAccString(m_UseAmDigitRule , 3) : _resSvc.GetRepString("MemberInTension") , normalStyle , TextAlignment.Center);
                    AddCell(row , Max[i]["out"].Item2 >= 0 ? Max[i]["out"].Item2.GetOutAccString(m_UseAmDigitRule , 3) : _resSvc.GetRepString("MemberInTension") , normalStyle , TextAlignment.Center);

                    row = table.AddRow();
                    AddCell(row , $"{_resSvc.GetRepString("Resistance")}: {_resSvc.GetRepString("Criterion")} < 1" , normalStyle , TextAlignment.Center);
                    // The verdict uses a limit of 1 inclusive. For example, 1.0 gives OK and 1.001
                    // gives NotOK.
                    AddCell(row , Max[i]["sec"].Item2 <= 1 ? _resSvc.GetRepString("OK") : _resSvc.GetRepString("NotOK") , normalStyle , TextAlignment.Center);
                    // A sentinel slot gets an empty verdict cell, not OK or NotOK.
                    AddCell(row , Max[i]["in"].Item2<0 ? "" : Max[i]["in"].Item2 <= 1 ? _resSvc.GetRepString("OK") : _resSvc.GetRepString("NotOK") , normalStyle , TextAlignment.Center);
                    AddCell(row , Max[i]["out"].Item2 < 0 ? "" : Max[i]["out"].Item2 <= 1 ? _resSvc.GetRepString("OK") : _resSvc.GetRepString("NotOK") , normalStyle , TextAlignment.Center);
                }

                // Spacer after the last summary table.
                AddText(string.Empty , normalStyle , TextAlignment.Left , 2);
            }
            #endregion
        }

        /// <summary>
        /// Prints the data for one section, taking the critical combination and axial force from
        /// Max. `part` must be one of "sec", "in" or "out", and the beam's type selects the Max
        /// entry. Only the first line goes into the optional chain.
        /// </summary>
        private void WriteSecData(Beam beam , SectionFamily family , bool full , string part , IChain chain = null)
        {
            AddText($"{_resSvc.GetRepString("Section")}: {beam.Section.Name}" , normalStyle , TextAlignment.Left , 0 , chain);
            // The short form prints only the critical combination and the design axial force, with
            // no section properties.
            if ( !full )
            {
                // The combination shown is the one stored in Max for this beam's member type and
                // check kind, which may belong to a different beam of the same type.
                AddText($"{_resSvc.GetRepString("CriticalComb")}: {_resSvc.GetLocalizedLoadingCaseName(Max[(int)beam.Type][part].Item4 , false)}" , normalStyle , TextAlignment.Left);
                var par = AddSubText(_resSvc.GetRepString("Ned") , false , TextAlignment.Left , 1);
                par.AddContent($" = {Units.ConvertTo(Units.Types.N , Max[(int)beam.Type][part].Item3 , Units.Types.KN).GetOutAccString(m_UseAmDigitRule , 3)} kN" , normalStyle);
                // A negative axial force is labelled tension. Zero and positive values are
                // labelled compression.
                par.AddContent($" - {(Max[(int)beam.Type][part].Item3 < 0 ? _resSvc.GetRepString("Tension") : _resSvc.GetRepString("Compression"))}" , normalStyle);
                AddText(string.Empty , normalStyle , TextAlignment.Left , 2);
            }
            else
            {
                double area;
                double Iyy = 0;
                double Izz = 0;

                // GetSectionData fills in the gross area and both second moments of area for this
                // section and family type.
                GetSectionData(beam.Section , family.Type , out area , out Iyy , out Izz);
                // The family's Anet acts as a percentage of the gross area. For example, an area
                // of 20 cm2 with Anet 85 gives 17 cm2.
                double Anet = area * family.Anet / 100;

                // The unit exponent is appended as a separate superscript run on the same
                // paragraph. The same pattern is used for cm4 and N/mm2 below.
                AddText($"{_resSvc.GetRepString("Area")} = {area.GetOutAccString(m_UseAmDigitRule , 3)} cm" , normalStyle , TextAlignment.Left).AddContent("2" , supNormalStyle);
                var par3 = AddText(_resSvc.GetRepString("Area") , normalStyle , TextAlignment.Left);
                // The subscript run after the label marks this as the net area.
                par3.AddContent(_resSvc.GetRepString("Net") , subNormalStyle);
                par3.AddContent($" = {Anet.GetOutAccString(m_UseAmDigitRule , 3)} cm" , normalStyle);
                par3.AddContent("2" , supNormalStyle);


                // The second moments use the IValue label with a subscript axis name.
                var par2 = AddText(_resSvc.GetRepString("IValue") , normalStyle , TextAlignment.Left);
                par2.AddContent(_resSvc.GetRepString("yyValue") , subNormalStyle);
                par2.AddContent($" = {Iyy.GetOutAccString(m_UseAmDigitRule , 3)} cm" , normalStyle);
                par2.AddContent("4" , supNormalStyle);

                var par = AddText(_resSvc.GetRepString("IValue") , normalStyle , TextAlignment.Left);
                par.AddContent(_resSvc.GetRepString("zzValue") , subNormalStyle);
                par.AddContent($" = {Izz.GetOutAccString(m_UseAmDigitRule , 3)} cm" , normalStyle);
                par.AddContent("4" , supNormalStyle);

                // The material name and strengths come from the family and from the beam's
                // section.
                AddText($"{_resSvc.GetRepString("Material")}: {family.SName}" , normalStyle , TextAlignment.Left);
                AddText($"{_resSvc.GetRepString("Fy")} = {beam.Section.Fy.GetOutAccString(m_UseAmDigitRule , 3)} N/mm" , normalStyle , TextAlignment.Left).AddContent("2" , supNormalStyle);
                AddText($"{_resSvc.GetRepString("Fu")} = {beam.Section.Fu.GetOutAccString(m_UseAmDigitRule , 3)} N/mm" , normalStyle , TextAlignment.Left).AddContent("2" , supNormalStyle);

                // After the section properties, the full form repeats the critical combination and
                // axial force lines from the short form.
                AddText($"{_resSvc.GetRepString("CriticalComb")}: {_resSvc.GetLocalizedLoadingCaseName(Max[(int)beam.Type][part].Item4 , false)}" , normalStyle , TextAlignment.Left);
                var par4 = AddSubText(_resSvc.GetRepString("Ned") , false , TextAlignment.Left , 1);
                par4.AddContent($" = {Units.ConvertTo(Units.Types.N , Max[(int)beam.Type][part].Item3 , Units.Types.KN).GetOutAccString(m_UseAmDigitRule , 3)} kN" , normalStyle);
                par4.AddContent($" - {(Max[(int)beam.Type][part].Item3 < 0 ? _resSvc.GetRepString("Tension") : _resSvc.GetRepString("Compression"))}" , normalStyle);
                // A trailing spacer separates this block from the next content.
                AddText(string.Empty , normalStyle , TextAlignment.Left , 2);
            }

        }

        #endregion
    }
}
