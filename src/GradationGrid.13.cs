using Pencil4_Spreadsheet_IF.Data;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
	private void ApplyHighlightEdit(object sender, DataGridViewCellEventArgs e)
	{
		GridView grid = (GridView)sender;
		int columnIndex = CellColumnResolver.GetColumnIndex(e);
		// This is the value of the edited cell. Branches that re-read per row replace it. The
		// blend mode, flag, toggle and zone parameter 3 branches apply this one value to every
		// selected row.
		object value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, CellIndexResolver.GetRowIndex(e)));
		// This runs before any branch touches a material setting.
		DataLoader.Prepare();
		// Each branch below takes the edit and applies it to the setting of every selected row's
		// material. Only the colour branch walks all rows instead of just the selected ones.
		if (columnIndex == ColumnHandleProvider.GetIndex(highlightBlendModeColumn))
		{
			foreach (DataGridViewRow row in GridSelectionSource.GetSelectedRows(grid))
			{
				IMtlNode node = (IMtlNode)CellStyleLookup2.GetNode(this, grid, row);
				int blendMode = BlendModeReader.Read(value);
				BlendModeSetter.Set(PrimarySettingReader.Read(LabelKeyReader.Read(RowIndexReader.Read(node))), (BlendMode)blendMode);
			}
		}
		else if (columnIndex == ColumnHandleProvider.GetIndex(highlightBlendAmountColumn))
		{
			foreach (DataGridViewRow row in GridSelectionSource.GetSelectedRows(grid))
			{
				IMtlNode node = (IMtlNode)CellStyleLookup2.GetNode(this, grid, row);
				// Each selected row's own cell is read here, not the edited cell, so every row
				// stores the value shown in its own cell.
				value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)));
				ValueSetter.Set(PrimarySettingReader.Read(LabelKeyReader.Read(RowIndexReader.Read(node))), ValueExtractor.Extract(value));
				// The value is read back after setting. A mismatch means the setting adjusted it,
				// and the adjusted value replaces the cell text.
				if (!ValidationCheck.AreEqual(this, ValidationWrapper.GetValue(PrimarySettingReader.Read(LabelKeyReader.Read(RowIndexReader.Read(node)))), ValueExtractor.Extract(value)))
				{
					CellValueWriter.Write(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)), ErrorMessageBuilder.Build(this, ValidationWrapper.GetValue(PrimarySettingReader.Read(LabelKeyReader.Read(RowIndexReader.Read(node))))));
				}
			}
		}
		else if (columnIndex == ColumnHandleProvider.GetIndex(colKey))
		{
			int colorIndex = ConstantProvider.GetInt(5);
			// The colour gradient covers all grid rows, whether or not they are selected. Rows
			// with a null cell in this column are skipped and use no gradient step.
			foreach (DataGridViewRow row in gridRows)
			{
				if (!CellNullCheck.IsNull(RowCellLocator.GetCell(RowCellsReader.GetCells(row), columnIndex)))
				{
					IBlendSetting setting = PrimarySettingReader.Read(LabelKeyReader.Read(RowIndexReader.Read((IMtlNode)CellStyleLookup2.GetNode(this, grid, row))));
					int currentIndex = colorIndex;
					// The index advances only for rows that received a colour, so the gradient has
					// no gaps where rows were skipped.
					colorIndex = currentIndex + ConstantProvider.GetInt(0);
					ColorSetter.Set(setting, ColorCellHandler.Convert(this, ColorAtIndex.Get(gradientColors, currentIndex)));
				}
			}
		}
		else if (columnIndex == ColumnHandleProvider.GetIndex(highlightMapOnColumn))
		{
			foreach (DataGridViewRow row in GridSelectionSource.GetSelectedRows(grid))
			{
				// Visibility goes to the secondary setting. The blend and value columns above
				// write to the primary one.
				VisibilitySetter.Set(SecondarySettingReader.Read(LabelKeyReader.Read(RowIndexReader.Read((IMtlNode)CellStyleLookup2.GetNode(this, grid, row)))), BoolConverter.ToBool(value));
			}
		}
		else if (columnIndex == ColumnHandleProvider.GetIndex(highlightMapAmountColumn))
		{
			foreach (DataGridViewRow row in GridSelectionSource.GetSelectedRows(grid))
			{
				IMtlNode node = (IMtlNode)CellStyleLookup2.GetNode(this, grid, row);
				value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)));
				OpacitySetter.Set(SecondarySettingReader.Read(LabelKeyReader.Read(RowIndexReader.Read(node))), ValueExtractor.Extract(value));
				// This is the same read-back check as the value column, but against the secondary
				// setting's opacity.
				if (!ValidationCheck.AreEqual(this, TextWrapper.GetValue(SecondarySettingReader.Read(LabelKeyReader.Read(RowIndexReader.Read(node)))), ValueExtractor.Extract(value)))
				{
					CellValueWriter.Write(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)), ErrorMessageBuilder.Build(this, TextWrapper.GetValue(SecondarySettingReader.Read(LabelKeyReader.Read(RowIndexReader.Read(node))))));
				}
			}
		}
		else if (columnIndex == ColumnHandleProvider.GetIndex(highlightMapColumn))
		{
			foreach (DataGridViewRow row in GridSelectionSource.GetSelectedRows(grid))
			{
				IMtlNode node = (IMtlNode)CellStyleLookup2.GetNode(this, grid, row);
				value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)));
				ButtonHandler.Apply(SecondarySettingReader.Read(LabelKeyReader.Read(RowIndexReader.Read(node))), ButtonValueReader.Read(value));
			}
		}
		else if (columnIndex == ColumnHandleProvider.GetIndex(specularLevelColumn))
		{
			foreach (DataGridViewRow row in GridSelectionSource.GetSelectedRows(grid))
			{
				IMtlNode node = (IMtlNode)CellStyleLookup2.GetNode(this, grid, row);
				value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)));
				// Integer columns convert the cell value, store it, and always rewrite the cell
				// from the stored value. Any adjustment made by the setter becomes visible without
				// a separate comparison.
				DateValueSetter.Set(LabelKeyReader.Read(RowIndexReader.Read(node)), IntValueConverter.ToInt(this, value));
				CellValueWriter.Write(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)), DateValueReader.Read(LabelKeyReader.Read(RowIndexReader.Read(node))));
			}
		}
		else if (columnIndex == ColumnHandleProvider.GetIndex(glossinessColumn))
		{
			foreach (DataGridViewRow row in GridSelectionSource.GetSelectedRows(grid))
			{
				IMtlNode node = (IMtlNode)CellStyleLookup2.GetNode(this, grid, row);
				value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)));
				NoteValueSetter.Set(LabelKeyReader.Read(RowIndexReader.Read(node)), IntValueConverter.ToInt(this, value));
				CellValueWriter.Write(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)), NoteValueReader.Read(LabelKeyReader.Read(RowIndexReader.Read(node))));
			}
		}
		else if (columnIndex == ColumnHandleProvider.GetIndex(anisotropicColumn))
		{
			foreach (DataGridViewRow row in GridSelectionSource.GetSelectedRows(grid))
			{
				IMtlNode node = (IMtlNode)CellStyleLookup2.GetNode(this, grid, row);
				value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)));
				CodeValueSetter.Set(LabelKeyReader.Read(RowIndexReader.Read(node)), IntValueConverter.ToInt(this, value));
				CellValueWriter.Write(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)), CodeValueReader.Read(LabelKeyReader.Read(RowIndexReader.Read(node))));
			}
		}
		else if (columnIndex == ColumnHandleProvider.GetIndex(orientationColumn))
		{
			foreach (DataGridViewRow row in GridSelectionSource.GetSelectedRows(grid))
			{
				IMtlNode node = (IMtlNode)CellStyleLookup2.GetNode(this, grid, row);
				value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)));
				NameValueSetter.Set(LabelKeyReader.Read(RowIndexReader.Read(node)), IntValueConverter.ToInt(this, value));
				CellValueWriter.Write(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)), NameValueReader.Read(LabelKeyReader.Read(RowIndexReader.Read(node))));
			}
		}
		else if (columnIndex == ColumnHandleProvider.GetIndex(sharpnessColumn))
		{
			foreach (DataGridViewRow row in GridSelectionSource.GetSelectedRows(grid))
			{
				IMtlNode node = (IMtlNode)CellStyleLookup2.GetNode(this, grid, row);
				value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)));
				AddressValueSetter.Set(LabelKeyReader.Read(RowIndexReader.Read(node)), IntValueConverter.ToInt(this, value));
				CellValueWriter.Write(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)), AddressValueReader.Read(LabelKeyReader.Read(RowIndexReader.Read(node))));
			}
		}
		else if (columnIndex == ColumnHandleProvider.GetIndex(squashColumn))
		{
			foreach (DataGridViewRow row in GridSelectionSource.GetSelectedRows(grid))
			{
				IMtlNode node = (IMtlNode)CellStyleLookup2.GetNode(this, grid, row);
				value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)));
				CeilValueSetter.Set(LabelKeyReader.Read(RowIndexReader.Read(node)), IntValueConverter.ToInt(this, value));
				CellValueWriter.Write(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)), CeilValueReader.Read(LabelKeyReader.Read(RowIndexReader.Read(node))));
			}
		}
		else if (columnIndex == ColumnHandleProvider.GetIndex(diffractionEffectColumn))
		{
			foreach (DataGridViewRow row in GridSelectionSource.GetSelectedRows(grid))
			{
				IMtlNode node = (IMtlNode)CellStyleLookup2.GetNode(this, grid, row);
				value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)));
				ClampValueSetter.Set(LabelKeyReader.Read(RowIndexReader.Read(node)), IntValueConverter.ToInt(this, value));
				CellValueWriter.Write(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)), ClampValueReader.Read(LabelKeyReader.Read(RowIndexReader.Read(node))));
			}
		}
		else if (columnIndex == ColumnHandleProvider.GetIndex(rangeColumn))
		{
			foreach (DataGridViewRow row in GridSelectionSource.GetSelectedRows(grid))
			{
				IMtlNode node = (IMtlNode)CellStyleLookup2.GetNode(this, grid, row);
				value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)));
				CountValueSetter.Set(LabelKeyReader.Read(RowIndexReader.Read(node)), IntValueConverter.ToInt(this, value));
				CellValueWriter.Write(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)), CountValueReader.Read(LabelKeyReader.Read(RowIndexReader.Read(node))));
			}
		}
		else if (columnIndex == ColumnHandleProvider.GetIndex(applyMapChToNormalColumn))
		{
			foreach (DataGridViewRow row in GridSelectionSource.GetSelectedRows(grid))
			{
				ToggleValueSetter.Set(LabelKeyReader.Read(RowIndexReader.Read((IMtlNode)CellStyleLookup2.GetNode(this, grid, row))), BoolConverter.ToBool(value));
			}
		}
		else if (columnIndex == ColumnHandleProvider.GetIndex(channelColumn))
		{
			foreach (DataGridViewRow row in GridSelectionSource.GetSelectedRows(grid))
			{
				IMtlNode node = (IMtlNode)CellStyleLookup2.GetNode(this, grid, row);
				value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)));
				DepthValueSetter.Set(LabelKeyReader.Read(RowIndexReader.Read(node)), IntValueConverter.ToInt(this, value));
				CellValueWriter.Write(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)), DepthValueReader.Read(LabelKeyReader.Read(RowIndexReader.Read(node))));
			}
		}
	}

	/// <summary>
	/// This handler is for the zone grid. The step column applies to each selected row's title
	/// entry. The other zone columns are decoded into a zone and a parameter.
	/// </summary>
	private void ApplyZoneListEdit(object sender, DataGridViewCellEventArgs e)
	{
		GridView grid = (GridView)sender;
		int columnIndex = CellColumnResolver.GetColumnIndex(e);
		object value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, CellIndexResolver.GetRowIndex(e)));
		if (columnIndex == ColumnHandleProvider.GetIndex(zoneShadingColumn))
		{
			foreach (DataGridViewRow row in GridSelectionSource.GetSelectedRows(grid))
			{
				IMtlNode node = (IMtlNode)CellStyleLookup2.GetNode(this, grid, row);
				value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)));
				// The requested step is captured before the set, so the comparison below detects
				// any adjustment made by the setter.
				double step = ValueExtractor.Extract(value);
				StepValueSetter.Set(TitleKeyReader.Read(RowIndexReader.Read(node)), ValueExtractor.Extract(value));
				if (!ValidationCheck.AreEqual(this, StepValueReader.Read(TitleKeyReader.Read(RowIndexReader.Read(node))), step))
				{
					CellValueWriter.Write(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)), ErrorMessageBuilder.Build(this, StepValueReader.Read(TitleKeyReader.Read(RowIndexReader.Read(node)))));
				}
			}
		}
		else if (IsZoneColumn(columnIndex))
		{
			// The edited column's offset from the first zone detail column encodes both the zone
			// and the parameter. Each zone spans columnsPerRow columns, so with columnsPerRow = 8
			// an offset of 19 gives parameter 3 of zone 2.
			int zoneIndex = columnIndex - ColumnHandleProvider.GetIndex(detailColumns[ConstantProvider.GetInt(5)]);
			int parameter = zoneIndex % columnsPerRow;
			zoneIndex /= columnsPerRow;
			int listIndex = zoneIndex;
			// zoneIndex becomes an index into each row's full zone list by adding the scrolled
			// page start. listIndex is built the same way, and only the gradient branch uses it.
			zoneIndex += ScrollOffset * pageSize;
			listIndex += ScrollOffset * pageSize;
			int colorIndex = ConstantProvider.GetInt(5);
			// A parameter equal to ConstantProvider.Get(0) is the zone colour column. It paints a
			// gradient over every grid row, not just the selected ones, and then returns so the
			// per-row loop below never runs.
			if (parameter == ConstantProvider.GetInt(0))
			{
				foreach (DataGridViewRow row in gridRows)
				{
					IMtlNode node = (IMtlNode)CellStyleLookup2.GetNode(this, grid, row);
					// Rows whose zone list is too short for listIndex are skipped. They do not
					// take a gradient step, so the colours stay contiguous across the rows that
					// have the zone.
					if (listIndex < ZoneCountReader2.Read(ZoneListReader.Read(TitleKeyReader.Read(RowIndexReader.Read(node)))))
					{
						IBlendSetting setting = DataPointConverter.Convert(ZoneParamsLookup.Get(ZoneListReader.Read(TitleKeyReader.Read(RowIndexReader.Read(node))), listIndex));
						int currentIndex = colorIndex;
						// The gradient position moves on only after a colour is applied. The next
						// qualifying row therefore gets the next colour, not one chosen by its
						// grid position.
						colorIndex = currentIndex + ConstantProvider.GetInt(0);
						ColorSetter.Set(setting, ColorCellHandler.Convert(this, ColorAtIndex.Get(gradientColors, currentIndex)));
					}
				}
				return;
			}
			foreach (DataGridViewRow row in GridSelectionSource.GetSelectedRows(grid))
			{
				// Selected rows with an empty cell in this column are ignored.
				if (CellNullCheck.IsNull(RowCellLocator.GetCell(RowCellsReader.GetCells(row), columnIndex)))
				{
					continue;
				}
				IMtlNode node = (IMtlNode)CellStyleLookup2.GetNode(this, grid, row);
				// Rows with fewer zones than the visible zone index are left untouched. Without
				// this check, ZoneParamsLookup would be asked for an index beyond the list.
				if (zoneIndex >= ZoneCountReader2.Read(ZoneListReader.Read(TitleKeyReader.Read(RowIndexReader.Read(node)))))
				{
					continue;
				}
				var zone = ZoneParamsLookup.Get(ZoneListReader.Read(TitleKeyReader.Read(RowIndexReader.Read(node))), zoneIndex);
				switch (parameter)
				{
				// Integer zone values are always written back after the set, so the cell shows
				// whatever the setter stored.
				case 2:
					value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)));
					ZoneValueSetter.Set(zone, IntValueConverter.ToInt(this, value));
					CellValueWriter.Write(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)), ZoneLabelReader.Read(zone));
					break;
				case 3:
					{
						// This case applies the single value read from the edited cell to every
						// selected row, with no per-row re-read and no write-back.
						int blendMode = IntValueConverter.ToInt(this, value);
						// The raw integer is cast to BlendMode without a range check here.
						BlendModeSetter.Set(DataPointConverter.Convert(zone), (BlendMode)blendMode);
						break;
					}
				case 4:
					{
						value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)));
						double amount = ValueExtractor.Extract(value);
						ValueSetter.Set(DataPointConverter.Convert(zone), amount);
						// After the set, the stored value is read back. If the setting changed it,
						// for example by clamping, the cell is overwritten with the stored value
						// so the grid and the material agree.
						if (!ValidationCheck.AreEqual(this, ValidationWrapper.GetValue(DataPointConverter.Convert(zone)), amount))
						{
							CellValueWriter.Write(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)), ErrorMessageBuilder.Build(this, ValidationWrapper.GetValue(DataPointConverter.Convert(zone))));
						}
						break;
					}
				case 5:
					value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)));
					// Visibility, opacity and button values go to the zone's own setting, which
					// ZoneSettingReader provides.
					VisibilitySetter.Set(ZoneSettingReader.Read(zone), BoolConverter.ToBool(value));
					break;
				case 6:
					{
						value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)));
						double opacity = ValueExtractor.Extract(value);
						OpacitySetter.Set(ZoneSettingReader.Read(zone), opacity);
						if (!ValidationCheck.AreEqual(this, TextWrapper.GetValue(ZoneSettingReader.Read(zone)), opacity))
						{
							CellValueWriter.Write(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)), ErrorMessageBuilder.Build(this, TextWrapper.GetValue(ZoneSettingReader.Read(zone))));
						}
						break;
					}
				case 7:
					value = CellValueReader.Read(CellAccessor.GetCell(grid, columnIndex, ColumnHandleProvider.GetIndex(row)));
					ButtonHandler.Apply(ZoneSettingReader.Read(zone), ButtonValueReader.Read(value));
					break;
				}
			}
		}
	}
}
