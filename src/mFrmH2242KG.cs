/*
 * Drives an item sales report. An embedded range form raises key codes, and each output key (F5 to
 * F8) checks that form and rebuilds three shared DataTables. It fills them from sales and receipt
 * passes of the aggregation form, first for the chosen period and then for the same period one
 * year earlier. It then trims each store to its top items and previews, prints, writes a PDF or
 * writes a CSV. All state lives in static fields of ModH2242KG_Main: the option flags copied from
 * the range form, the tables, and gItemData, which holds each source row before subMain_Set merges
 * it by key. The order of calls matters: the name table is built on Load, the condition check runs
 * before Fncデータ取得実行, and dates are set on the aggregation form before every sales and customer
 * pass.
 */
#pragma warning disable CA1303
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using GrapeCity.ActiveReports;
using Microsoft.VisualBasic.CompilerServices;

namespace H2242KG
{
    public partial class mFrmH2242KG : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only sets the caption and hooks Load; the window's content is built in the Load handler.
        /// </summary>
        public mFrmH2242KG()
        {
            this.Text = "H2242KG";
            this.Load += new EventHandler(mFrmH2242KG_Load);
        }

        // 起動時：名称を読み、プリント範囲画面をこの画面の中に表示してキーを受ける
        private void mFrmH2242KG_Load(object sender, EventArgs e)
        {
            // The column count works as a loaded flag. The name table is filled once per process,
            // and running the column setup a second time would throw because the column names
            // already exist.
            if (ModH2242KG_Main.gdtbsname.Columns.Count == 0) {
                subMF_Index_Get_SName();
            }
            // This single aggregation form is stored in gFrm集計明細 and reused by every sales and
            // customer pass that Fncデータ取得実行 runs later.
            ModH2242KG_Main.gFrm集計明細 = new Frm集計明細.mFrm集計明細();
            Frmプリント範囲.mFrmプリント範囲 Frm = new Frmプリント範囲.mFrmプリント範囲();
            ModH2242KG_Main.gFrmプリント範囲 = Frm;
            Frm.glngIni担当者 = ModH2242KG_Main.glngIni担当者;
            // With TopLevel off and no border, the range form can be added as a child control, and
            // this window's client area is sized to it. Its Out event passes the pressed key code
            // to gFrmプリント範囲_Out.
            Frm.TopLevel = false;
            Frm.FormBorderStyle = FormBorderStyle.None;
            this.ClientSize = Frm.Size;
            this.Controls.Add(Frm);
            Frm.Out += gFrmプリント範囲_Out;
            Frm.Show();
        }

        // DataTableへの書込み（メイン集計）
        private void subMain_Insert(int intType)
        {
            // --------------------------------------------------
            // １：売上計
            // ２：在庫計
            // --------------------------------------------------

            if(ModH2242KG_Main.gblnCurrentYearOnly && intType == 2) {
                // With gblnCurrentYearOnly set, prior-year data never creates a row. It still adds
                // into the ZD_ columns through subMain_Update whenever subMain_Set finds an
                // existing current-year row with the same six-part key.
                return;
            }

            // 行の追加
            DataRow rowNew = ModH2242KG_Main.gdtbMain.NewRow();

            // キー項目セット
            rowNew["TENPO"] = ModH2242KG_Main.gItemData.intTenpo;
            // COLOR, SIZE and KISETUNM are not part of the key, so the first source row for a key
            // decides them. Later rows with the same key only add amounts and update the minimum
            // prices.
            rowNew["MAKER"] = ModH2242KG_Main.gItemData.intMaker;
            rowNew["HINBAN"] = ModH2242KG_Main.gItemData.strHinban;
            rowNew["KISETU"] = ModH2242KG_Main.gItemData.intKisetu;
            rowNew["KISETUNM"] = ModH2242KG_Main.gItemData.strKisetuNm;
            rowNew["SUB1"] = ModH2242KG_Main.gItemData.strSUB1;
            rowNew["SUB2"] = ModH2242KG_Main.gItemData.strSUB2;

            // 項目セット
            rowNew["COLOR"] = ModH2242KG_Main.gItemData.intCOLOR;
            rowNew["COLORNM"] = ModH2242KG_Main.gItemData.strCOLORNM;
            rowNew["SIZE"] = ModH2242KG_Main.gItemData.intSIZE;
            // The detached row already holds the column defaults (0 for amounts, decimal.MaxValue
            // for minimum prices), so subMain_Update can add to it and take minimums exactly as on
            // a found row. Rows.Add comes last, and subMain_Set has already checked with Find that
            // the key is not present, so no key clash occurs.
            rowNew["SIZENM"] = ModH2242KG_Main.gItemData.strSIZENM;

            // ＤｅｔａＴａｂｌｅの更新
            subMain_Update(intType, rowNew);

            // 行 追加
            ModH2242KG_Main.gdtbMain.Rows.Add(rowNew);
        }

        // DataTableへの更新（メイン集計）
        private void subMain_Update(int intType, DataRow rowFind)
        {
            // Type 1 adds into the D_ columns and type 2 into the ZD_ columns; the ZD_ side has no
            // discount column. Any other type adds nothing but still runs the minimum-price step.
            // For example, D_KOSU 3 plus decKosu 2 gives 5.
            switch (intType) {
                case 1:         // １：売上計
                    rowFind["D_KOSU"] = Conversions.ToDecimal(rowFind["D_KOSU"]) + ModH2242KG_Main.gItemData.decKosu;
                    rowFind["D_URKEI"] = Conversions.ToDecimal(rowFind["D_URKEI"]) + ModH2242KG_Main.gItemData.decUrkei;
                    rowFind["D_NEBIKI"] = Conversions.ToDecimal(rowFind["D_NEBIKI"]) + ModH2242KG_Main.gItemData.decNebiki;
                    rowFind["D_SORI"] = Conversions.ToDecimal(rowFind["D_SORI"]) + ModH2242KG_Main.gItemData.decArari;
                    break;
                case 2:        // ２：在庫計
                    rowFind["ZD_KOSU"] = Conversions.ToDecimal(rowFind["ZD_KOSU"]) + ModH2242KG_Main.gItemData.decKosu;
                    rowFind["ZD_URKEI"] = Conversions.ToDecimal(rowFind["ZD_URKEI"]) + ModH2242KG_Main.gItemData.decUrkei;
                    rowFind["ZD_SORI"] = Conversions.ToDecimal(rowFind["ZD_SORI"]) + ModH2242KG_Main.gItemData.decArari;
                    break;
             }

            // 売価情報更新
            if (Conversions.ToDecimal(rowFind["MIN_UKIN"]) > ModH2242KG_Main.gItemData.decMinUkin) {
                // Both price minimums run for current and prior-year data alike. With MIN_UKIN at
                // 980, an incoming 880 replaces it and an incoming 1200 leaves it. A new row
                // starts at decimal.MaxValue, so its first value always wins.
                rowFind["MIN_UKIN"] = ModH2242KG_Main.gItemData.decMinUkin;
            }
            if (Conversions.ToDecimal(rowFind["MIN_UKINS"]) > ModH2242KG_Main.gItemData.decMinUkins) {
                rowFind["MIN_UKINS"] = ModH2242KG_Main.gItemData.decMinUkins;
            }
        }

        // DataTableへの書込み（店別アイテム集計）
        private void subTenpoTotal_Insert()
        {
            // 行の追加
            DataRow rowNew = ModH2242KG_Main.gdtbTenpo.NewRow();

            // キー項目セット
            rowNew["TENPO"] = ModH2242KG_Main.gItemData.intTenpo;

            // ＤｅｔａＴａｂｌｅの更新
            subTenpoTotal_Update(rowNew);

            // 行 追加
            ModH2242KG_Main.gdtbTenpo.Rows.Add(rowNew);
        }

        // DataTableへの更新（店別アイテム集計）
        private void subTenpoTotal_Update(DataRow rowFind)
        {
            // Only current-year data reaches these totals, because subMain_Set calls this only for
            // intType 1. D_KYAKU is not written here. When gblnAllTenpo is on, store 99999 gets
            // its own totals row like any other store.
            rowFind["D_KOSU"] = Conversions.ToDecimal(rowFind["D_KOSU"]) + ModH2242KG_Main.gItemData.decKosu;
            rowFind["D_URKEI"] = Conversions.ToDecimal(rowFind["D_URKEI"]) + ModH2242KG_Main.gItemData.decUrkei;
            rowFind["D_SORI"] = Conversions.ToDecimal(rowFind["D_SORI"]) + ModH2242KG_Main.gItemData.decArari;
        }

        // dtbMainの設定
        private void subMainDataTable_Set()
        {
            // 初期化
            ModH2242KG_Main.gdtbMain.Clear();

            // キー項目 設定（店舗＋メーカー＋品番＋季節＋サブ１＋サブ２）
            DataColumn[] cols = new DataColumn[6];
            // The key column order must match the objKey array in subMain_Set, because Rows.Find
            // matches values by position. Clear above only removes rows, so this setup expects a
            // table without columns, which Fncデータ取得実行 provides by creating a new DataTable first.
            cols[0] = ModH2242KG_Main.gdtbMain.Columns.Add("TENPO", Type.GetType("System.Int32"));
            cols[1] = ModH2242KG_Main.gdtbMain.Columns.Add("MAKER", Type.GetType("System.Int32"));
            cols[2] = ModH2242KG_Main.gdtbMain.Columns.Add("HINBAN", Type.GetType("System.String"));
            cols[3] = ModH2242KG_Main.gdtbMain.Columns.Add("KISETU", Type.GetType("System.Int32"));
            cols[4] = ModH2242KG_Main.gdtbMain.Columns.Add("SUB1", Type.GetType("System.String"));
            cols[5] = ModH2242KG_Main.gdtbMain.Columns.Add("SUB2", Type.GetType("System.String"));
            // Column defaults mean NewRow starts every key and amount at 0 or an empty string, so
            // the additions in subMain_Update need no null checks.
            ModH2242KG_Main.gdtbMain.Columns["TENPO"].DefaultValue = 0;
            ModH2242KG_Main.gdtbMain.Columns["MAKER"].DefaultValue = 0;
            ModH2242KG_Main.gdtbMain.Columns["HINBAN"].DefaultValue = "";
            ModH2242KG_Main.gdtbMain.Columns["KISETU"].DefaultValue = 0;
            ModH2242KG_Main.gdtbMain.Columns["SUB1"].DefaultValue = "";
            ModH2242KG_Main.gdtbMain.Columns["SUB2"].DefaultValue = "";
            ModH2242KG_Main.gdtbMain.PrimaryKey = cols;

            // 項目 設定
            ModH2242KG_Main.gdtbMain.Columns.Add("COLOR", Type.GetType("System.Int32"));
            ModH2242KG_Main.gdtbMain.Columns["COLOR"].DefaultValue = 0;
            ModH2242KG_Main.gdtbMain.Columns.Add("COLORNM", Type.GetType("System.String"));
            ModH2242KG_Main.gdtbMain.Columns["COLORNM"].DefaultValue = "";
            ModH2242KG_Main.gdtbMain.Columns.Add("SIZE", Type.GetType("System.Int32"));
            ModH2242KG_Main.gdtbMain.Columns["SIZE"].DefaultValue = 0;
            ModH2242KG_Main.gdtbMain.Columns.Add("SIZENM", Type.GetType("System.String"));
            ModH2242KG_Main.gdtbMain.Columns["SIZENM"].DefaultValue = "";
            ModH2242KG_Main.gdtbMain.Columns.Add("KISETUNM", Type.GetType("System.String"));
            ModH2242KG_Main.gdtbMain.Columns["KISETUNM"].DefaultValue = "";

            // 売上
            ModH2242KG_Main.gdtbMain.Columns.Add("D_KOSU", Type.GetType("System.Decimal"));
            ModH2242KG_Main.gdtbMain.Columns["D_KOSU"].DefaultValue = 0;
            ModH2242KG_Main.gdtbMain.Columns.Add("D_URKEI", Type.GetType("System.Decimal"));
            ModH2242KG_Main.gdtbMain.Columns["D_URKEI"].DefaultValue = 0;
            ModH2242KG_Main.gdtbMain.Columns.Add("D_NEBIKI", Type.GetType("System.Decimal"));
            ModH2242KG_Main.gdtbMain.Columns["D_NEBIKI"].DefaultValue = 0;
            ModH2242KG_Main.gdtbMain.Columns.Add("D_SORI", Type.GetType("System.Decimal"));
            ModH2242KG_Main.gdtbMain.Columns["D_SORI"].DefaultValue = 0;
            // 在庫
            ModH2242KG_Main.gdtbMain.Columns.Add("ZD_KOSU", Type.GetType("System.Decimal"));
            ModH2242KG_Main.gdtbMain.Columns["ZD_KOSU"].DefaultValue = 0;
            ModH2242KG_Main.gdtbMain.Columns.Add("ZD_URKEI", Type.GetType("System.Decimal"));
            ModH2242KG_Main.gdtbMain.Columns["ZD_URKEI"].DefaultValue = 0;
            ModH2242KG_Main.gdtbMain.Columns.Add("ZD_SORI", Type.GetType("System.Decimal"));
            ModH2242KG_Main.gdtbMain.Columns["ZD_SORI"].DefaultValue = 0;
            // 最少売価
            _ = ModH2242KG_Main.gdtbMain.Columns.Add("MIN_UKIN", Type.GetType("System.Decimal"));
            // Starting both minimums at decimal.MaxValue makes the first greater-than test in
            // subMain_Update always replace them.
            ModH2242KG_Main.gdtbMain.Columns["MIN_UKIN"].DefaultValue = decimal.MaxValue;
            _ = ModH2242KG_Main.gdtbMain.Columns.Add("MIN_UKINS", Type.GetType("System.Decimal"));
            ModH2242KG_Main.gdtbMain.Columns["MIN_UKINS"].DefaultValue = decimal.MaxValue;
        }

        // dtbkyakuの設定
        private void subKyakuDataTable_Set()
        {
            // 初期化
            ModH2242KG_Main.gdtbkyaku.Clear();

            // キー項目 設定（店舗＋メーカー＋品番＋季節＋サブ１＋サブ２）
            DataColumn[] cols = new DataColumn[6];
            // Uses the same six key columns, in the same order, as the main table. The CSV step
            // passes a main row's six key values to gFnc客数_Get.
            cols[0] = ModH2242KG_Main.gdtbkyaku.Columns.Add("TENPO", Type.GetType("System.Int32"));
            cols[1] = ModH2242KG_Main.gdtbkyaku.Columns.Add("MAKER", Type.GetType("System.Int32"));
            cols[2] = ModH2242KG_Main.gdtbkyaku.Columns.Add("HINBAN", Type.GetType("System.String"));
            cols[3] = ModH2242KG_Main.gdtbkyaku.Columns.Add("KISETU", Type.GetType("System.Int32"));
            cols[4] = ModH2242KG_Main.gdtbkyaku.Columns.Add("SUB1", Type.GetType("System.String"));
            cols[5] = ModH2242KG_Main.gdtbkyaku.Columns.Add("SUB2", Type.GetType("System.String"));
            ModH2242KG_Main.gdtbkyaku.Columns["TENPO"].DefaultValue = 0;
            ModH2242KG_Main.gdtbkyaku.Columns["MAKER"].DefaultValue = 0;
            ModH2242KG_Main.gdtbkyaku.Columns["HINBAN"].DefaultValue = "";
            ModH2242KG_Main.gdtbkyaku.Columns["KISETU"].DefaultValue = 0;
            ModH2242KG_Main.gdtbkyaku.Columns["SUB1"].DefaultValue = "";
            ModH2242KG_Main.gdtbkyaku.Columns["SUB2"].DefaultValue = "";
            ModH2242KG_Main.gdtbkyaku.PrimaryKey = cols;

            // 項目 設定
            ModH2242KG_Main.gdtbkyaku.Columns.Add("D_KYAKU", Type.GetType("System.Decimal"));
            // Both counters start at zero. Rows are written by subdtbDataTable_To_dtbKyaku during
            // the customer passes, not by the other methods here.
            ModH2242KG_Main.gdtbkyaku.Columns["D_KYAKU"].DefaultValue = 0;
            ModH2242KG_Main.gdtbkyaku.Columns.Add("ZD_KYAKU", Type.GetType("System.Decimal"));
            ModH2242KG_Main.gdtbkyaku.Columns["ZD_KYAKU"].DefaultValue = 0;
        }

        // dtbTenpoの設定
        private void subTenpoTotalDataTable_Set()
        {
            // 初期化
            ModH2242KG_Main.gdtbTenpo.Clear();

            // キー項目 設定（店番）
            DataColumn[] cols = new DataColumn[1];
            // The single-column key lets subMain_Set call Rows.Find with the store number alone.
            cols[0] = ModH2242KG_Main.gdtbTenpo.Columns.Add("TENPO", Type.GetType("System.Int32"));
            ModH2242KG_Main.gdtbTenpo.Columns["TENPO"].DefaultValue = 0;
            ModH2242KG_Main.gdtbTenpo.PrimaryKey = cols;

            // 項目 設定（店番・数量・売価・粗利・客数）
            ModH2242KG_Main.gdtbTenpo.Columns.Add("D_KOSU", Type.GetType("System.Decimal"));
            ModH2242KG_Main.gdtbTenpo.Columns["D_KOSU"].DefaultValue = 0;
            ModH2242KG_Main.gdtbTenpo.Columns.Add("D_URKEI", Type.GetType("System.Decimal"));
            ModH2242KG_Main.gdtbTenpo.Columns["D_URKEI"].DefaultValue = 0;
            ModH2242KG_Main.gdtbTenpo.Columns.Add("D_SORI", Type.GetType("System.Decimal"));
            ModH2242KG_Main.gdtbTenpo.Columns["D_SORI"].DefaultValue = 0;
            ModH2242KG_Main.gdtbTenpo.Columns.Add("D_KYAKU", Type.GetType("System.Decimal"));
            ModH2242KG_Main.gdtbTenpo.Columns["D_KYAKU"].DefaultValue = 0;
        }

        // dtbsnameＤｅｔａＴａｂｌｅの設定
        private void subMF_Index_Get_SName()
        {
            // テーブル設定
            DataColumn[] cols = new DataColumn[2];
            // The key is MAIN (Int32) plus SUB (Int64). In this file, gFncSNAME_Nm_Get is called
            // with MAIN 1 for store names, 2 for maker names and 5 for season names.
            cols[0] = ModH2242KG_Main.gdtbsname.Columns.Add("MAIN", Type.GetType("System.Int32"));
            cols[1] = ModH2242KG_Main.gdtbsname.Columns.Add("SUB", Type.GetType("System.Int64"));
            ModH2242KG_Main.gdtbsname.PrimaryKey = cols;
            ModH2242KG_Main.gdtbsname.Columns.Add("NM", Type.GetType("System.String"));

            // データ取得
            clsSNAME.mclsSNAME lcls = ModH2242KG_Main.gobjSname;
            // The company number must be set on the shared name object before the fetch fills
            // gdtbsname by reference.
            lcls.mintKaisya = ModH2242KG_Main.gintIni会社;
            lcls.fncSQL_DataTable_Index_Get(ref ModH2242KG_Main.gdtbsname);
            lcls = null;
        }

        // 帳票表示
        private void gFrmプリント範囲_Out(int e)
        {
            // The report form is created for every key, but only F5, F6 and F7 show it, each
            // setting gintPrintType to 1, 2 or 3 just before ShowDialog.
            mFrmRptPrint frm = new mFrmRptPrint();
            int intRet;
            Frmプリント範囲.mFrmプリント範囲 Frm = ModH2242KG_Main.gFrmプリント範囲;
            // Before any key is handled, two progress values are set and the bottom area is
            // redrawn. Then the message is emptied and redrawn with mode 5, the same call this
            // file makes after every message change.
            Frm.CntFP.mcntFPintPbar[0] = 20;
            Frm.CntFP.mcntFPintPbar[1] = 0;
            Frm.CntFP.cntsubFP_Disp(6);
            Frm.CntFP.mcntFPstrMsg = "";
            Frm.CntFP.cntsubFP_Disp(5);

            // 出力件数１チェック
            if (Frm.rbn2_1.Checked) { ModH2242KG_Main.gintRbnFlag2 = 1; }
            else if (Frm.rbn2_2.Checked) { ModH2242KG_Main.gintRbnFlag2 = 2; }
            else if (Frm.rbn2_3.Checked) { ModH2242KG_Main.gintRbnFlag2 = 3; }
            else if (Frm.rbn2_4.Checked) { ModH2242KG_Main.gintRbnFlag2 = 4; }
            else if (Frm.rbn2_5.Checked) { ModH2242KG_Main.gintRbnFlag2 = 5; }
            else if (Frm.rbn2_6.Checked) { ModH2242KG_Main.gintRbnFlag2 = 6; }

            // The rbn2 choice above is read for every key; if no button is checked, gintRbnFlag2
            // keeps its last value. fnc実行条件チェック copies it to gintRbn2_Type. Values 1 to 5 select
            // 10, 20, 30, 50 or 100 items per store in sub出力件数_Set, and 6 keeps every item.
            switch (e) {
                case 17:        // パラメータ設定処理
                    // The parameter dialog is modal and disposed after it closes, then the range
                    // form is redrawn with mode 1.
                    Frmtxtmaker_設定 txt = new Frmtxtmaker_設定();
                    _ = txt.ShowDialog();
                    txt.Dispose();
                    Frm.CntFP.cntsubFP_Disp(1);
                    break;

                case 1:         // Ｆ１：終了
                    // The staff value from the range form is written back to the shared module
                    // before the child form and this window close.
                    ModH2242KG_Main.glngIni担当者 = Frm.glngIni担当者;
                    Frm.Close();
                    this.Close();
                    break;
                case 5:         // Ｆ５：印刷（プレビュー）
                    // 実行条件チェック
                    if (fnc実行条件チェック()) {
                        // データ取得
                        if (Fncデータ取得実行()) {
                            // Each output key runs the same two gates: the condition check, then a
                            // full rebuild of all three tables, which returns false when nothing
                            // is left to print.
                            ModH2242KG_Main.gintPrintType = 1;
                            _ = frm.ShowDialog();
                            frm.Dispose();
                        }
                    }
                    break;
                case 6:         // Ｆ６：印刷（直接）
                    // 実行条件チェック
                    if (fnc実行条件チェック()) {
                        // データ取得
                        if (Fncデータ取得実行()) {
                            ModH2242KG_Main.gintPrintType = 2;
                            clsCommDB.mclsCommDB lclscommdb = ModH2242KG_Main.gobjCommDB;
                            // Message 24 is set and Refresh forces a repaint before the modal
                            // report form blocks this thread; message 25 replaces it once the form
                            // closes.
                            if (lclscommdb.FncGET_MSG(24, 24)) {
                                Frm.CntFP.mcntFPstrMsg = lclscommdb.mstrMsg_1;
                            }
                            lclscommdb = null;
                            Frm.CntFP.cntsubFP_Disp(5);
                            Frm.CntFP.Refresh();

                            _ = frm.ShowDialog();
                            frm.Dispose();

                            clsCommDB.mclsCommDB lclscommdb1 = ModH2242KG_Main.gobjCommDB;
                            if (lclscommdb1.FncGET_MSG(25, 25)) {
                                Frm.CntFP.mcntFPstrMsg = lclscommdb1.mstrMsg_1;
                            }
                            lclscommdb1 = null;
                            Frm.CntFP.cntsubFP_Disp(5);

                        }
                    }
                    break;

                case 7:         // Ｆ７：ＰＤＦ出力
                    // 実行条件チェック
                    if (fnc実行条件チェック()) {
                        // データ取得
                        if (Fncデータ取得実行()) {

                            clsCommDB.mclsCommDB lclscommdb = ModH2242KG_Main.gobjCommDB;
                            // Message 28 is shown while the PDF is written. Only a 0 result shows
                            // the report form with type 3; on -1, message 31 set by subPDFFile_Out
                            // stays on screen.
                            if (lclscommdb.FncGET_MSG(28, 28)) {
                                Frm.CntFP.mcntFPstrMsg = lclscommdb.mstrMsg_1;
                            }
                            lclscommdb = null;
                            Frm.CntFP.cntsubFP_Disp(5);

                            // ＰＤＦファイル出力
                            intRet = subPDFFile_Out();
                            if (intRet == 0) {
                                ModH2242KG_Main.gintPrintType = 3;
                                _ = frm.ShowDialog();
                                frm.Dispose();
                            }
                        }
                        else {
                            Frm.CntFP.mcntFPstrMsg = "";
                            Frm.CntFP.cntsubFP_Disp(5);
                        }
                    }
                    break;

                case 8:         // Ｆ８：ＣＳＶ書出
                    // 実行条件チェック
                    if (fnc実行条件チェック()) {
                        // データ取得
                        if (Fncデータ取得実行()) {
                            // ＣＳＶファイル出力
                            subＣＳＶ書出処理();
                        }
                    }
                    break;
            }
            Frm = null;
            e = 0;
        }

        private bool fnc実行条件チェック()
        {
            // returnValue is never changed, so the only false result comes from the early return
            // when the range form reports an error.
            bool returnValue = true;
            Frmプリント範囲.mFrmプリント範囲 Frm = ModH2242KG_Main.gFrmプリント範囲;
            // エラーありの場合
            if (Frm.mblnERR_On is true) {
                // 処理続行 Ｎｏ
                clsCommDB.mclsCommDB lclscommdb = ModH2242KG_Main.gobjCommDB;
                // If the range form reports an error, message 17 is shown and no flags are copied,
                // so the data passes never start.
                if (lclscommdb.FncGET_MSG(17, 17)) {
                    Frm.CntFP.mcntFPstrMsg = lclscommdb.mstrMsg_1;
                }
                lclscommdb = null;
                Frm.CntFP.cntsubFP_Disp(5);
                return false;
            }
            else {
                // Both flags are cleared first, so a box unchecked since the last run no longer counts.
                ModH2242KG_Main.gintChkFlag1 = 0;
                ModH2242KG_Main.gintChkFlag2 = 0;
                // chk1_1 later becomes gblnItemTenpo (rows per store) and chk1_2 becomes
                // gblnAllTenpo (rows under store 99999). Both flags can be on at once.
                if (Frm.chk1_1.Checked) { ModH2242KG_Main.gintChkFlag1 = 1; }
                if (Frm.chk1_2.Checked) { ModH2242KG_Main.gintChkFlag2 = 1; }

                // Unlike the check flags, gintRbnFlag1 is not reset, so if no rbn1 button is
                // checked the previous value stays. Its value picks the target-date grouping in
                // sub客数取得_Main, and values 3 or 4 make sub売上取得_Main build both sub keys.
                if (Frm.rbn1_1.Checked) { ModH2242KG_Main.gintRbnFlag1 = 1; }
                else if (Frm.rbn1_2.Checked) { ModH2242KG_Main.gintRbnFlag1 = 2; }
                else if (Frm.rbn1_3.Checked) { ModH2242KG_Main.gintRbnFlag1 = 3; }
                else if (Frm.rbn1_4.Checked) { ModH2242KG_Main.gintRbnFlag1 = 4; }

                // These copies are taken only after the check passes; sub出力件数_Set reads
                // gintRbn2_Type.
                ModH2242KG_Main.gintRbn2_Type = ModH2242KG_Main.gintRbnFlag2;
                ModH2242KG_Main.gintRbn1_Type = ModH2242KG_Main.gintRbnFlag1;
            }
            Frm = null;
            return returnValue;
        }

        // 客数データ取得
        private void sub客数取得_Main(int int期間)
        {
            int i;
            // The pass dates come from lFrm.gdatFrom and gdatTo, which Fncデータ取得実行 sets before each
            // call. int期間 is 1 or 2 there and is passed unchanged to every output row.
            Frm集計明細.mFrm集計明細 lFrm = ModH2242KG_Main.gFrm集計明細;

            // Receipt header and line data are selected, the same sources that sub売上取得_Main uses.
            lFrm.sub取得_new();
            lFrm.sub明細_new();
            lFrm.gPara取得[(int)Frm集計明細.mFrm集計明細.Para取得index.RECEPT_A_H].blnGetFlag = true;
            // レシートトラン
            lFrm.gPara明細[(int)Frm集計明細.mFrm集計明細.Para明細index.RECEPT_1_A].blnGetFlag = true;

            // 当日客数取得
            lFrm.sub基本Group_new();
            // Every pass follows the same steps: reset the groupings, set the group keys, clear
            // the output table so only this pass's rows remain, run ShowDialog, then pass each row
            // to subdtbDataTable_To_dtbKyaku with a kind code. The codes are 1, 2, 3, 客数_1 and
            // 客数_2.
            lFrm.subGroup_new();
            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.TENPO].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.TENPO_Group;
            // gint_基本8Maker is a variable index into gPara基本, used here in place of a fixed enum
            // member to add the maker and item grouping.
            lFrm.gPara基本[ModH2242KG_Main.gint_基本8Maker].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.HINBAN_Group;
            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DENPYODATE].intGroup
                = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPYODATE_Group_KYAKU;
            lFrm.gudtOutTable_1.Clear();
            _ = lFrm.ShowDialog();
            int intMax = lFrm.gudtOutTable_1.Rows.Count;
            for (i = 0; i <= intMax - 1; i++) {
                subdtbDataTable_To_dtbKyaku(int期間, 1, lFrm.gudtOutTable_1.Rows[i]);
            }

            // 前日客数取得
            lFrm.sub基本Group_new();
            // This pass groups by store and item only, without the slip-date grouping of the first
            // pass.
            lFrm.subGroup_new();
            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.TENPO].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.TENPO_Group;
            lFrm.gPara基本[ModH2242KG_Main.gint_基本8Maker].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.HINBAN_Group;

            lFrm.gudtOutTable_1.Clear();
            _ = lFrm.ShowDialog();
            intMax = lFrm.gudtOutTable_1.Rows.Count;
            for (i = 0; i <= intMax - 1; i++) {
                subdtbDataTable_To_dtbKyaku(int期間, 2, lFrm.gudtOutTable_1.Rows[i]);
            }

            // 前年客数取得
            lFrm.sub基本Group_new();
            lFrm.subGroup_new();
            // This pass groups by store alone, so each store gets one row per receipt grouping,
            // whatever the item.
            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.TENPO].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.TENPO_Group;

            lFrm.gudtOutTable_1.Clear();
            _ = lFrm.ShowDialog();
            intMax = lFrm.gudtOutTable_1.Rows.Count;
            for (i = 0; i <= intMax - 1; i++) {
                subdtbDataTable_To_dtbKyaku(int期間, 3, lFrm.gudtOutTable_1.Rows[i]);
            }

            // 対象日客数取得（実施日）
            lFrm.sub基本Group_new();
            lFrm.subGroup_new();
            // For flags 1 to 4, the target-date pass groups by store, item, slip date and kubun.
            // With flag 1 or 3, gintCS_Type 1 or 3 groups RECEPT_A_DATE and 2 or 4 groups
            // RECEPT_A_DATECNG. With flag 2 or 4, 1 or 2 groups RECEPT_A_DATE2 and 3 or 4 groups
            // RECEPT_A_DATECNG2. Other values group no date column, and a flag outside 1 to 4 runs
            // the pass with only the reset groupings.
            switch (ModH2242KG_Main.gintRbnFlag1) {
                case 1:
                case 3:    // 変更日=実施日
                    lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.TENPO].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.TENPO_Group;
                    lFrm.gPara基本[ModH2242KG_Main.gint_基本8Maker].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.HINBAN_Group;
                    lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DENPYODATE].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPYODATE_Group_KYAKU;
                    lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_KUBUN].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_KUBUN_Group_KYAKU;
                    switch (ModH2242KG_Main.gintCS_Type) {
                        case 1:
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATE].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group1_KYAKU;
                            break;
                        case 2:
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATECNG].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group1_KYAKU;
                            break;
                        case 3: // 観察日１＝変更日
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATE].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group1_KYAKU;
                            break;
                        case 4: // 観察日１＝変更日
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATECNG].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group1_KYAKU;
                            break;
                    }
                    break;
                case 2:
                case 4: // 変更日≠実施日
                    lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.TENPO].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.TENPO_Group;
                    lFrm.gPara基本[ModH2242KG_Main.gint_基本8Maker].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.HINBAN_Group;
                    lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DENPYODATE].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPYODATE_Group_KYAKU;
                    lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_KUBUN].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_KUBUN_Group_KYAKU;
                    switch (ModH2242KG_Main.gintCS_Type) {
                        case 1:
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATE2].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group1_KYAKU;
                            break;
                        case 2:
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATE2].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group1_KYAKU;
                            break;
                        case 3:
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATECNG2].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group1_KYAKU;
                            break;
                        case 4:
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATECNG2].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group1_KYAKU;
                            break;
                    }
                    break;
            }

            lFrm.gudtOutTable_1.Clear();
            _ = lFrm.ShowDialog();
            intMax = lFrm.gudtOutTable_1.Rows.Count;
            for (i = 0; i <= intMax - 1; i++) {
                subdtbDataTable_To_dtbKyaku(int期間, (int)mFrm_PrintRng.客数_1, lFrm.gudtOutTable_1.Rows[i]);
            }

            // 対象日≠実施日
            switch (ModH2242KG_Main.gintRbnFlag1) {
                // Only flags 3 and 4 add a second date pass that groups two dates at once, and
                // those rows are tagged 客数_2. Flag 3 gives Group1 to the first date (DATE or
                // DATECNG) and Group2 to the second (DATE2 or DATECNG2); flag 4 swaps the roles.
                // For gintCS_Type 2, flag 3 uses DATECNG as Group1 and DATE2 as Group2, while flag
                // 4 uses DATE2 as Group1 and DATECNG as Group2.
                case 3:
                    lFrm.sub基本Group_new();
                    lFrm.subGroup_new();

                    lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.TENPO].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.TENPO_Group;
                    lFrm.gPara基本[ModH2242KG_Main.gint_基本8Maker].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.HINBAN_Group;
                    lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DENPYODATE].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPYODATE_Group_KYAKU;
                    lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_KUBUN].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_KUBUN_Group_KYAKU;
                    switch (ModH2242KG_Main.gintCS_Type) {
                        case 1:
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATE].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group1_KYAKU;
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATE2].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group2_KYAKU;
                            break;
                        case 2:
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATECNG].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group1_KYAKU;
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATE2].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group2_KYAKU;
                            break;
                        case 3:
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATE].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group1_KYAKU;
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATECNG2].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group2_KYAKU;
                            break;
                        case 4:
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATECNG].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group1_KYAKU;
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATECNG2].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group2_KYAKU;
                            break;
                    }

                    lFrm.gudtOutTable_1.Clear();
                    _ = lFrm.ShowDialog();
                    intMax = lFrm.gudtOutTable_1.Rows.Count;
                    for (i = 0; i <= intMax - 1; i++) {
                        subdtbDataTable_To_dtbKyaku(int期間, (int)mFrm_PrintRng.客数_2, lFrm.gudtOutTable_1.Rows[i]);
                    }
                    break;
                case 4:
                    lFrm.sub基本Group_new();
                    lFrm.subGroup_new();

                    lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.TENPO].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.TENPO_Group;
                    lFrm.gPara基本[ModH2242KG_Main.gint_基本8Maker].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.HINBAN_Group;
                    lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DENPYODATE].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPYODATE_Group_KYAKU;
                    lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_KUBUN].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_KUBUN_Group_KYAKU;
                    switch (ModH2242KG_Main.gintCS_Type) {
                        case 1:
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATE2].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group1_KYAKU;
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATE].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group2_KYAKU;
                            break;
                        case 2:
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATE2].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group1_KYAKU;
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATECNG].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group2_KYAKU;
                            break;
                        case 3:
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATECNG2].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group1_KYAKU;
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATE].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group2_KYAKU;
                            break;
                        case 4:
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATECNG2].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group1_KYAKU;
                            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATECNG].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group2_KYAKU;
                            break;
                    }

                    lFrm.gudtOutTable_1.Clear();
                    _ = lFrm.ShowDialog();
                    intMax = lFrm.gudtOutTable_1.Rows.Count;
                    for (i = 0; i <= intMax - 1; i++) {
                        subdtbDataTable_To_dtbKyaku(int期間, (int)mFrm_PrintRng.客数_2, lFrm.gudtOutTable_1.Rows[i]);
                    }
                    break;
            }

            lFrm = null;
        }

        // データ取得（当年と前年同期の売上・客数、出力件数）
        private bool Fncデータ取得実行()
        {
            Frmプリント範囲.mFrmプリント範囲 Frm = ModH2242KG_Main.gFrmプリント範囲;
            Frm集計明細.mFrm集計明細 lFrm = ModH2242KG_Main.gFrm集計明細;
            // The check flags become booleans here, so sub売上取得_Main can decide per row whether to
            // add the store row, the 99999 row or both.
            ModH2242KG_Main.gblnItemTenpo = ModH2242KG_Main.gintChkFlag1 == 1;
            ModH2242KG_Main.gblnAllTenpo = ModH2242KG_Main.gintChkFlag2 == 1;
            // Each *_Set adds the columns, so every pass starts from new tables.
            ModH2242KG_Main.gdtbMain = new DataTable();
            subMainDataTable_Set();
            ModH2242KG_Main.gdtbkyaku = new DataTable();
            subKyakuDataTable_Set();
            ModH2242KG_Main.gdtbTenpo = new DataTable();
            subTenpoTotalDataTable_Set();

            // ParseExact accepts only a four-digit year, two-digit month and day separated by
            // slashes. Any other text throws a FormatException that is not caught here.
            DateTime datFrom = DateTime.ParseExact(Frm.txtFrom.Text, "yyyy/MM/dd", CultureInfo.InvariantCulture);
            DateTime datTo = DateTime.ParseExact(Frm.txtTo.Text, "yyyy/MM/dd", CultureInfo.InvariantCulture);
            lFrm.gdatFrom = datFrom;
            lFrm.gdatTo = datTo;
            // The current-year sales and customer passes run first. The same passes then run with
            // both dates moved back one year; AddYears turns a leap day into the 28th of February.
            sub売上取得_Main(1);
            sub客数取得_Main(1);
            // 前年同期
            lFrm.gdatFrom = datFrom.AddYears(-1);
            lFrm.gdatTo = datTo.AddYears(-1);
            sub売上取得_Main(2);
            sub客数取得_Main(2);
            lFrm = null;

            // The top-N filter runs after both years are merged and ranks only on current-year
            // D_URKEI, so items with only prior-year data rank as 0. An empty result shows message
            // 10 and returns false, so no output step runs.
            sub出力件数_Set();
            if (ModH2242KG_Main.gdtbMain.Rows.Count == 0) {
                subMsg_Disp(10);
                return false;
            }
            return true;
        }

        // 売上データ取得（１：当年 ２：前年）
        private void sub売上取得_Main(int intType)
        {
            Frm集計明細.mFrm集計明細 lFrm = ModH2242KG_Main.gFrm集計明細;

            // This sales pass groups all four date columns together, the first pair as Group1 and
            // the second pair as Group2, and reads its results from gudtOutTable_1 after the
            // dialog returns.
            lFrm.sub取得_new();
            lFrm.sub明細_new();
            lFrm.gPara取得[(int)Frm集計明細.mFrm集計明細.Para取得index.RECEPT_A_H].blnGetFlag = true;
            lFrm.gPara明細[(int)Frm集計明細.mFrm集計明細.Para明細index.RECEPT_1_A].blnGetFlag = true;
            lFrm.sub基本Group_new();
            lFrm.subGroup_new();
            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.TENPO].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.TENPO_Group;
            lFrm.gPara基本[ModH2242KG_Main.gint_基本8Maker].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.HINBAN_Group;
            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_KUBUN].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_KUBUN_Group_KYAKU;
            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATE].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group1_KYAKU;
            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATECNG].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group1_KYAKU;
            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATE2].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group2_KYAKU;
            lFrm.gPara基本[(int)Frm集計明細.mFrm集計明細.Para基本index.RECEPT_A_DATECNG2].intGroup = (int)Frm集計明細.mFrm集計明細.Para基本index.A_DENPDATE_Group2_KYAKU;
            lFrm.gudtOutTable_1.Clear();
            _ = lFrm.ShowDialog();

            foreach (DataRow dROW in lFrm.gudtOutTable_1.Rows) {
                // サブ１・サブ２は客数と同じ（カラー・サイズの一方だけならサブ２は空欄）
                if (ModH2242KG_Main.gintRbnFlag1 >= 3) {
                    // With flag 3 or 4, both sub keys come from subItemKey_Set. Otherwise SUB2 is
                    // blanked afterwards, so rows that differ only in SUB2 merge into one main
                    // row.
                    subItemKey_Set((int)mFrm_PrintRng.客数_2, dROW);
                }
                else {
                    subItemKey_Set((int)mFrm_PrintRng.客数_1, dROW);
                    ModH2242KG_Main.gItemData.strSUB2 = "";
                }
                // The season name comes from the name table under MAIN 5 and is stored only when
                // this key first creates a main row.
                ModH2242KG_Main.gItemData.strKisetuNm = ModH2242KG_Main.gFncSNAME_Nm_Get(5, ModH2242KG_Main.gItemData.intKisetu);
                ModH2242KG_Main.gItemData.intCOLOR = Conversions.ToInteger(dROW["GCOLOR"]);
                ModH2242KG_Main.gItemData.strCOLORNM = Conversions.ToString(dROW["GCOLORNM"]);
                ModH2242KG_Main.gItemData.intSIZE = Conversions.ToInteger(dROW["GSIZE"]);
                ModH2242KG_Main.gItemData.strSIZENM = Conversions.ToString(dROW["GSIZENM"]);
                // Every amount and both prices are copied into gItemData, because subMain_Insert
                // and subMain_Update read only that shared record, not dROW.
                ModH2242KG_Main.gItemData.decKosu = Conversions.ToDecimal(dROW["KOSU"]);
                ModH2242KG_Main.gItemData.decUrkei = Conversions.ToDecimal(dROW["URKEI"]);
                ModH2242KG_Main.gItemData.decNebiki = Conversions.ToDecimal(dROW["NEBIKI"]);
                ModH2242KG_Main.gItemData.decArari = Conversions.ToDecimal(dROW["ARARI"]);
                ModH2242KG_Main.gItemData.decMinUkin = Conversions.ToDecimal(dROW["UKIN"]);
                ModH2242KG_Main.gItemData.decMinUkins = Conversions.ToDecimal(dROW["UKINS"]);
                // The store row is added first, then the same data again under store 99999. The
                // order matters because intTenpo is overwritten and not restored. If neither box
                // is checked, nothing is added and Fncデータ取得実行 ends with message 10.
                if (ModH2242KG_Main.gblnItemTenpo) {
                    subMain_Set(intType);
                }
                if (ModH2242KG_Main.gblnAllTenpo) {
                    ModH2242KG_Main.gItemData.intTenpo = 99999;
                    subMain_Set(intType);
                }
            }
            lFrm = null;
        }

        // gItemData をメイン集計（当年は店別集計も）へ
        private void subMain_Set(int intType)
        {
            // The key array must follow the PrimaryKey column order from subMainDataTable_Set, or
            // Find would look up the wrong key.
            object[] objKey = { ModH2242KG_Main.gItemData.intTenpo, ModH2242KG_Main.gItemData.intMaker, ModH2242KG_Main.gItemData.strHinban,
                                ModH2242KG_Main.gItemData.intKisetu, ModH2242KG_Main.gItemData.strSUB1, ModH2242KG_Main.gItemData.strSUB2 };
            DataRow rowFind = ModH2242KG_Main.gdtbMain.Rows.Find(objKey);
            if (rowFind == null) {
                subMain_Insert(intType);
            }
            else {
                subMain_Update(intType, rowFind);
            }
            // Store totals are kept only for current-year data; prior-year rows update the main
            // table alone.
            if (intType == 1) {
                rowFind = ModH2242KG_Main.gdtbTenpo.Rows.Find(ModH2242KG_Main.gItemData.intTenpo);
                if (rowFind == null) {
                    subTenpoTotal_Insert();
                }
                else {
                    subTenpoTotal_Update(rowFind);
                }
            }
        }

        // 出力件数：店ごとに売上上位の品番（店舗＋メーカー＋品番）だけ残す
        private void sub出力件数_Set()
        {
            // The option value is a 1-based index into this array: gintRbn2_Type 3 gives
            // intCount[2], so 30 items per store are kept.
            int[] intCount = { 10, 20, 30, 50, 100 };
            if (ModH2242KG_Main.gintRbn2_Type < 1 || ModH2242KG_Main.gintRbn2_Type > intCount.Length) {
                return;     // 全件
            }
            // An item is store, maker and item number joined by tabs, so rows that differ only in
            // season or sub keys count as one item and are kept or removed together. Each item's
            // D_URKEI is summed, items are grouped by store and sorted highest first, and the
            // first N are kept. OrderByDescending is stable, so ties keep their first-seen order.
            Func<DataRow, string> fncItem = row => row["TENPO"] + "\t" + row["MAKER"] + "\t" + row["HINBAN"];
            List<string> lstKeep = ModH2242KG_Main.gdtbMain.Rows.Cast<DataRow>()
                .GroupBy(fncItem)
                .Select(g => new { strItem = g.Key, objTenpo = g.First()["TENPO"], decUrkei = g.Sum(row => Conversions.ToDecimal(row["D_URKEI"])) })
                .GroupBy(x => x.objTenpo)
                .SelectMany(g => g.OrderByDescending(x => x.decUrkei).Take(intCount[ModH2242KG_Main.gintRbn2_Type - 1]))
                .Select(x => x.strItem).ToList();
            // Select() returns an array, so rows can be deleted inside the loop. AcceptChanges
            // then removes them for good, so the Rows.Count test in Fncデータ取得実行 sees only the kept
            // rows.
            foreach (DataRow row in ModH2242KG_Main.gdtbMain.Select()) {
                if (!lstKeep.Contains(fncItem(row))) {
                    row.Delete();
                }
            }
            ModH2242KG_Main.gdtbMain.AcceptChanges();
        }

        // ＣＳＶ書出処理
        private void subＣＳＶ書出処理()
        {
            // The header has twenty names and objItems below has twenty values; the two lists must
            // stay in step.
            StringBuilder sb = new StringBuilder("店舗,店舗名,メーカー,メーカー名,品番,季節,季節名,サブ１,サブ２,数量,売上金額,値引,粗利,客数,"
                + "前年数量,前年売上金額,前年粗利,前年客数,最少売価,最少売価２\r\n");
            // Rows are written in key order: store, maker, item, season, then both sub keys.
            foreach (DataRow row in ModH2242KG_Main.gdtbMain.Select("", "TENPO, MAKER, HINBAN, KISETU, SUB1, SUB2")) {
                // Element 0 of the returned array goes under 客数 and element 1 under 前年客数.
                decimal[] decKyaku = ModH2242KG_Main.gFnc客数_Get(row["TENPO"], row["MAKER"], row["HINBAN"], row["KISETU"], row["SUB1"], row["SUB2"]);
                object[] objItems = { row["TENPO"], ModH2242KG_Main.gFncSNAME_Nm_Get(1, Conversions.ToInteger(row["TENPO"])),
                    row["MAKER"], ModH2242KG_Main.gFncSNAME_Nm_Get(2, Conversions.ToInteger(row["MAKER"])),
                    row["HINBAN"], row["KISETU"], row["KISETUNM"], row["SUB1"], row["SUB2"],
                    row["D_KOSU"], row["D_URKEI"], row["D_NEBIKI"], row["D_SORI"], decKyaku[0],
                    row["ZD_KOSU"], row["ZD_URKEI"], row["ZD_SORI"], decKyaku[1], row["MIN_UKIN"], row["MIN_UKINS"] };
                // Invariant-culture formatting keeps a '.' decimal point whatever the machine's
                // locale. Each line ends with CRLF.
                sb.Append(string.Join(",", objItems.Select(obj => Convert.ToString(obj, CultureInfo.InvariantCulture)))).Append("\r\n");
            }
            // The file has a fixed name in gstrIni出力先 and is replaced on every run. Encoding.UTF8
            // writes a byte order mark first. Write errors are not caught here, and message 29
            // appears only after a successful write.
            File.WriteAllText(Path.Combine(ModH2242KG_Main.gstrIni出力先, "H2242KG.csv"), sb.ToString(), Encoding.UTF8);
            subMsg_Disp(29);
        }

        // メッセージ行に表示
        private void subMsg_Disp(int intNo)
        {
            Frmプリント範囲.mFrmプリント範囲 Frm = ModH2242KG_Main.gFrmプリント範囲;
            clsCommDB.mclsCommDB lclscommdb = ModH2242KG_Main.gobjCommDB;
            // The text is looked up by message number. If the lookup fails, the previous text
            // stays but is still redrawn.
            if (lclscommdb.FncGET_MSG(intNo, intNo)) {
                Frm.CntFP.mcntFPstrMsg = lclscommdb.mstrMsg_1;
            }
            lclscommdb = null;
            Frm.CntFP.cntsubFP_Disp(5);
        }

        // ＰＤＦファイル出力
        private int subPDFFile_Out()
        {
            // The report runs before the try, so an error while building it is not caught here.
            // Only IO and access errors from the export become message 31 and -1, and the caller
            // shows the report form only on 0.
            RptH2242KG_Out rpt = new RptH2242KG_Out();
            rpt.Run();
            try {
                new GrapeCity.ActiveReports.Export.Pdf.Section.PdfExport().Export(rpt.Document, Path.Combine(ModH2242KG_Main.gstrIni出力先, "H2242KG.pdf"));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException) {
                subMsg_Disp(31);
                return -1;
            }
            return 0;
        }
    }
}
