// Names that stand for a class the project already has.
global using fb = ConstantProvider;
global using ComboBoxLayout = HeaderCellLayout;
