using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GrapeCity.ActiveReports;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace H2242KG
{
	public partial class mFrmH2242KG : Form
	{

		// キー項目セット（客数・売上で共通）
		private void subItemKey_Set(int intType, DataRow dROW)
		{
			switch (intType)
			{
				case 1:
					{
						ModH2242KG_Main.gItemData.intTenpo = Conversions.ToInteger(dROW["GTENPO"]);
						ModH2242KG_Main.gItemData.intMaker = Conversions.ToInteger(dROW[ModH2242KG_Main.gstr_GMAKER]);
						ModH2242KG_Main.gItemData.strHinban = Strings.Trim(Conversions.ToString(dROW["GHINBAN"]));
						ModH2242KG_Main.gItemData.intKisetu = 9999;
						ModH2242KG_Main.gItemData.strSUB1 = "zzzzzzzzzz";
						ModH2242KG_Main.gItemData.strSUB2 = "zzzzzzzzzz";
						break;
					}

				case 2:
					{
						ModH2242KG_Main.gItemData.intTenpo = Conversions.ToInteger(dROW["GTENPO"]);
						ModH2242KG_Main.gItemData.intMaker = Conversions.ToInteger(dROW[ModH2242KG_Main.gstr_GMAKER]);
						ModH2242KG_Main.gItemData.strHinban = "zzzzzzzzzzzzzzz";
						ModH2242KG_Main.gItemData.intKisetu = 9999;
						ModH2242KG_Main.gItemData.strSUB1 = "zzzzzzzzzz";
						ModH2242KG_Main.gItemData.strSUB2 = "zzzzzzzzzz";
						break;
					}

				case 3:
					{
						ModH2242KG_Main.gItemData.intTenpo = Conversions.ToInteger(dROW["GTENPO"]);
						ModH2242KG_Main.gItemData.intMaker = 999999999;
						ModH2242KG_Main.gItemData.strHinban = "zzzzzzzzzzzzzzz";
						ModH2242KG_Main.gItemData.intKisetu = 9999;
						ModH2242KG_Main.gItemData.strSUB1 = "zzzzzzzzzz";
						ModH2242KG_Main.gItemData.strSUB2 = "zzzzzzzzzz";
						break;
					}

				case 4:
					{
						ModH2242KG_Main.gItemData.intTenpo = Conversions.ToInteger(dROW["GTENPO"]);
						ModH2242KG_Main.gItemData.intMaker = Conversions.ToInteger(dROW[ModH2242KG_Main.gstr_GMAKER]);
						ModH2242KG_Main.gItemData.strHinban = Strings.Trim(Conversions.ToString(dROW["GHINBAN"]));
						ModH2242KG_Main.gItemData.intKisetu = Conversions.ToInteger(dROW["GKISETU"]);
						ModH2242KG_Main.gItemData.strSUB2 = "zzzzzzzzzz";
						switch (ModH2242KG_Main.gintRbnFlag1)
						{
							case 1:
							case 3:
								{
									switch (ModH2242KG_Main.gintCS_Type)
									{
										case 1:
											{
												ModH2242KG_Main.gItemData.strSUB1 = ModH2242KG_Main.gFncSNAME_Nm_Get(8, Conversions.ToInteger(dROW["GCOLOR"]));
												break;
											}

										case 2:
											{
												ModH2242KG_Main.gItemData.strSUB1 = Conversions.ToString(dROW["GCOLORNM"]);
												break;
											}

										case 3:
											{
												ModH2242KG_Main.gItemData.strSUB1 = ModH2242KG_Main.gFncSNAME_Nm_Get(8, Conversions.ToInteger(dROW["GCOLOR"]));
												break;
											}

										case 4:
											{
												ModH2242KG_Main.gItemData.strSUB1 = Conversions.ToString(dROW["GCOLORNM"]);
												break;
											}
									}

									break;
								}

							case 2:
							case 4:
								{
									switch (ModH2242KG_Main.gintCS_Type)
									{
										case 1:
											{
												ModH2242KG_Main.gItemData.strSUB1 = ModH2242KG_Main.gFncSNAME_Nm_Get(6, Conversions.ToInteger(dROW["GSIZE"]));
												break;
											}

										case 2:
											{
												ModH2242KG_Main.gItemData.strSUB1 = ModH2242KG_Main.gFncSNAME_Nm_Get(6, Conversions.ToInteger(dROW["GSIZE"]));
												break;
											}

										case 3:
											{
												ModH2242KG_Main.gItemData.strSUB1 = Conversions.ToString(dROW["GSIZENM"]);
												break;
											}

										case 4:
											{
												ModH2242KG_Main.gItemData.strSUB1 = Conversions.ToString(dROW["GSIZENM"]);
												break;
											}
									}

									break;
								}
						}

						break;
					}

				case 5:
					{
						ModH2242KG_Main.gItemData.intTenpo = Conversions.ToInteger(dROW["GTENPO"]);
						ModH2242KG_Main.gItemData.intMaker = Conversions.ToInteger(dROW[ModH2242KG_Main.gstr_GMAKER]);
						ModH2242KG_Main.gItemData.strHinban = Strings.Trim(Conversions.ToString(dROW["GHINBAN"]));
						ModH2242KG_Main.gItemData.intKisetu = Conversions.ToInteger(dROW["GKISETU"]);
						switch (ModH2242KG_Main.gintRbnFlag1)
						{
							case 3:
								{
									switch (ModH2242KG_Main.gintCS_Type)
									{
										case 1:
											{
												ModH2242KG_Main.gItemData.strSUB1 = ModH2242KG_Main.gFncSNAME_Nm_Get(8, Conversions.ToInteger(dROW["GCOLOR"]));
												ModH2242KG_Main.gItemData.strSUB2 = ModH2242KG_Main.gFncSNAME_Nm_Get(6, Conversions.ToInteger(dROW["GSIZE"]));
												break;
											}

										case 2:
											{
												ModH2242KG_Main.gItemData.strSUB1 = Conversions.ToString(dROW["GCOLORNM"]);
												ModH2242KG_Main.gItemData.strSUB2 = ModH2242KG_Main.gFncSNAME_Nm_Get(6, Conversions.ToInteger(dROW["GSIZE"]));
												break;
											}

										case 3:
											{
												ModH2242KG_Main.gItemData.strSUB1 = ModH2242KG_Main.gFncSNAME_Nm_Get(8, Conversions.ToInteger(dROW["GCOLOR"]));
												ModH2242KG_Main.gItemData.strSUB2 = Conversions.ToString(dROW["GSIZENM"]);
												break;
											}

										case 4:
											{
												ModH2242KG_Main.gItemData.strSUB1 = Conversions.ToString(dROW["GCOLORNM"]);
												ModH2242KG_Main.gItemData.strSUB2 = Conversions.ToString(dROW["GSIZENM"]);
												break;
											}
									}

									break;
								}

							case 4:
								{
									switch (ModH2242KG_Main.gintCS_Type)
									{
										case 1:
											{
												ModH2242KG_Main.gItemData.strSUB1 = ModH2242KG_Main.gFncSNAME_Nm_Get(6, Conversions.ToInteger(dROW["GSIZE"]));
												ModH2242KG_Main.gItemData.strSUB2 = ModH2242KG_Main.gFncSNAME_Nm_Get(8, Conversions.ToInteger(dROW["GCOLOR"]));
												break;
											}

										case 2:
											{
												ModH2242KG_Main.gItemData.strSUB1 = ModH2242KG_Main.gFncSNAME_Nm_Get(6, Conversions.ToInteger(dROW["GSIZE"]));
												ModH2242KG_Main.gItemData.strSUB2 = Conversions.ToString(dROW["GCOLORNM"]);
												break;
											}

										case 3:
											{
												ModH2242KG_Main.gItemData.strSUB1 = Conversions.ToString(dROW["GSIZENM"]);
												ModH2242KG_Main.gItemData.strSUB2 = ModH2242KG_Main.gFncSNAME_Nm_Get(8, Conversions.ToInteger(dROW["GCOLOR"]));
												break;
											}

										case 4:
											{
												ModH2242KG_Main.gItemData.strSUB1 = Conversions.ToString(dROW["GSIZENM"]);
												ModH2242KG_Main.gItemData.strSUB2 = Conversions.ToString(dROW["GCOLORNM"]);
												break;
											}
									}

									break;
								}
						}

						break;
					}
			}
		}

		private void subdtbDataTable_To_dtbKyaku(int int期間, int intType, DataRow dROW)
		{
			object[] KeyValues = new object[1];
			object[] objKey = new object[6];
			this.subItemKey_Set(intType, dROW);
			ModH2242KG_Main.gItemData.decKyaku = Conversions.ToDecimal(dROW["KYAKU_KSUU"]);
			if (ModH2242KG_Main.gblnItemTenpo)
			{
				objKey[0] = ModH2242KG_Main.gItemData.intTenpo;
				objKey[1] = ModH2242KG_Main.gItemData.intMaker;
				objKey[2] = ModH2242KG_Main.gItemData.strHinban;
				objKey[3] = ModH2242KG_Main.gItemData.intKisetu;
				objKey[4] = ModH2242KG_Main.gItemData.strSUB1;
				objKey[5] = ModH2242KG_Main.gItemData.strSUB2;
				DataRow rowFind = ModH2242KG_Main.gdtbkyaku.Rows.Find(objKey);
				if (rowFind == null)
				{
					this.subKyaku_Insert(int期間);
				}
				else
				{
					this.subKyaku_Update(int期間, rowFind);
				}

				if (int期間 == 1 & intType == 3)
				{
					KeyValues[0] = ModH2242KG_Main.gItemData.intTenpo;
					rowFind = ModH2242KG_Main.gdtbTenpo.Rows.Find(KeyValues);
					if (rowFind == null)
					{
						this.subKyakuTenpoTotal_Insert();
					}
					else
					{
						this.subKyakuTenpoTotal_Update(rowFind);
					}
				}
			}

			if (ModH2242KG_Main.gblnAllTenpo)
			{
				ModH2242KG_Main.gItemData.intTenpo = 99999;
				objKey[0] = ModH2242KG_Main.gItemData.intTenpo;
				objKey[1] = ModH2242KG_Main.gItemData.intMaker;
				objKey[2] = ModH2242KG_Main.gItemData.strHinban;
				objKey[3] = ModH2242KG_Main.gItemData.intKisetu;
				objKey[4] = ModH2242KG_Main.gItemData.strSUB1;
				objKey[5] = ModH2242KG_Main.gItemData.strSUB2;
				DataRow rowFind = ModH2242KG_Main.gdtbkyaku.Rows.Find(objKey);
				if (rowFind == null)
				{
					this.subKyaku_Insert(int期間);
				}
				else
				{
					this.subKyaku_Update(int期間, rowFind);
				}

				if (int期間 == 1 & intType == 3)
				{
					KeyValues[0] = ModH2242KG_Main.gItemData.intTenpo;
					rowFind = ModH2242KG_Main.gdtbTenpo.Rows.Find(KeyValues);
					if (rowFind == null)
					{
						this.subKyakuTenpoTotal_Insert();
					}
					else
					{
						this.subKyakuTenpoTotal_Update(rowFind);
					}
				}
			}
		}

		private void subKyaku_Insert(int int期間)
		{
			DataRow row = ModH2242KG_Main.gdtbkyaku.NewRow();
			row["TENPO"] = ModH2242KG_Main.gItemData.intTenpo;
			row["MAKER"] = ModH2242KG_Main.gItemData.intMaker;
			row["HINBAN"] = ModH2242KG_Main.gItemData.strHinban;
			row["KISETU"] = ModH2242KG_Main.gItemData.intKisetu;
			row["SUB1"] = ModH2242KG_Main.gItemData.strSUB1;
			row["SUB2"] = ModH2242KG_Main.gItemData.strSUB2;
			this.subKyaku_Update(int期間, row);
			ModH2242KG_Main.gdtbkyaku.Rows.Add(row);
		}

		private void subKyaku_Update(int int期間, DataRow rowFind)
		{
			switch (int期間)
			{
				case 1:
					{
						rowFind["D_KYAKU"] = decimal.Add(Conversions.ToDecimal(rowFind["D_KYAKU"]), ModH2242KG_Main.gItemData.decKyaku);
						break;
					}

				case 2:
					{
						rowFind["ZD_KYAKU"] = decimal.Add(Conversions.ToDecimal(rowFind["ZD_KYAKU"]), ModH2242KG_Main.gItemData.decKyaku);
						break;
					}
			}
		}

		private void subKyakuTenpoTotal_Insert()
		{
			DataRow row = ModH2242KG_Main.gdtbTenpo.NewRow();
			row["TENPO"] = ModH2242KG_Main.gItemData.intTenpo;
			this.subKyakuTenpoTotal_Update(row);
			ModH2242KG_Main.gdtbTenpo.Rows.Add(row);
		}

		private void subKyakuTenpoTotal_Update(DataRow rowFind)
		{
			rowFind["D_KYAKU"] = decimal.Add(Conversions.ToDecimal(rowFind["D_KYAKU"]), ModH2242KG_Main.gItemData.decKyaku);
		}
	}
}
