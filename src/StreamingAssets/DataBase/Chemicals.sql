-- Chemicals.db, the chemicals' looks, shipped as SQL text: with no Chemicals.db beside it, SQLiteQuery.SQLiteDBHelper
-- builds the database in memory from this file. Copied to the program's StreamingAssets/DataBase.
-- FlowTypeID is IxroTix.EChemicalFlowType: 0 Liquid, 1 Smoke, 2 FlowSolid. NongDu: concentration (0..1); in TbPHValue the pH.
-- Data is JSON: Liquid/PH rows carry liquid parameters (same keys in all rows of a chemical; write floats with a
-- decimal point), Smoke rows MatPath + Color (JSON text), FlowSolid rows MatPath + TexturePath.
CREATE TABLE TbFlow (FlowResID TEXT, FlowTypeID INTEGER, NongDu REAL, ScriptName TEXT, Data TEXT, UNIQUE (FlowResID, FlowTypeID, NongDu));
CREATE TABLE TbPHValue (FlowResID TEXT, FlowTypeID INTEGER, NongDu REAL, ScriptName TEXT, Data TEXT, UNIQUE (FlowResID, FlowTypeID, NongDu));
CREATE TABLE TbSolid (ResID TEXT PRIMARY KEY, ResURL TEXT, ScriptName TEXT, Data TEXT);

INSERT INTO TbFlow VALUES
('H2O', 0, 1.0, 'LiquidVolum', '{"topology":1,"detail":10,"alpha":0.3,"liquidColor1":{"r":0.9,"g":0.95,"b":1.0,"a":1.0}}'),
('CuSO4', 0, 0.0, 'LiquidVolum', '{"topology":1,"detail":10,"alpha":0.2,"liquidColor1":{"r":0.0,"g":0.0,"b":0.0,"a":1.0}}'),
('CuSO4', 0, 1.0, 'LiquidVolum', '{"topology":1,"detail":10,"alpha":0.6,"liquidColor1":{"r":0.0,"g":0.0,"b":1.0,"a":1.0}}'),
('KMnO4', 0, 1.0, 'LiquidVolum', '{"topology":1,"detail":10,"alpha":0.9,"liquidColor1":{"r":0.5,"g":0.0,"b":0.5,"a":1.0}}'),
('Cl2', 1, 1.0, 'Gas', '{"MatPath":"Assets/Resources/ElementResource/YaoPin/Materials/Gas_Cl2.mat","Color":"{\"r\":0.6,\"g\":0.8,\"b\":0.2,\"a\":0.5}"}'),
('CuO', 2, 1.0, 'Fenmo', '{"MatPath":"Assets/Resources/ElementResource/YaoPin/Materials/Powder_CuO.mat","TexturePath":"ElementResource/YaoPin/Textures/Powder_CuO"}'),
('NaCl', 2, 1.0, 'Fenmo', '{"MatPath":"Assets/Resources/ElementResource/YaoPin/Materials/Powder_NaCl.mat","TexturePath":"ElementResource/YaoPin/Textures/Powder_NaCl"}');

INSERT INTO TbPHValue VALUES
('C20H14O4', 0, 0.0, 'LiquidVolum', '{"topology":1,"detail":10,"alpha":0.3,"liquidColor1":{"r":1.0,"g":1.0,"b":1.0,"a":1.0}}'),
('C20H14O4', 0, 8.0, 'LiquidVolum', '{"topology":1,"detail":10,"alpha":0.3,"liquidColor1":{"r":1.0,"g":1.0,"b":1.0,"a":1.0}}'),
('C20H14O4', 0, 10.0, 'LiquidVolum', '{"topology":1,"detail":10,"alpha":0.7,"liquidColor1":{"r":1.0,"g":0.2,"b":0.6,"a":1.0}}');

INSERT INTO TbSolid VALUES
('Zn', 'ElementResource/YaoPin/Solid/Zn', 'NoScript', '{}'),
('CaCO3', 'ElementResource/YaoPin/Solid/CaCO3', 'NoScript', '{}');
