// Names that stand for a class the project already has.
global using fb = ConstantProvider;
global using IBlendParams = IBlendSetting;
global using IMapParams = IMapSetting;
global using IDblMapParams = IAmountMapSetting;
global using IIntMapParams = IIntegerMapSetting;
global using IUserDefParams = IUserDefinedSetting;
global using BrushSetting = ILineBrushSetting;
global using EdgeDetectionSetting = IEdgeDetection;
global using AttenuationSetting = IAttenuationSetting;
global using BasicSettings = ILineSetting;
global using LinesetId = ILinesetId;
global using LineSettingsBase = ILineBasicNode;
global using LinesetSettingsBase = ILinesetSettings;
global using MaterialManagerBase = IMtlManager;
global using LineManagerBase = ILineManager;
