-- The outside servers' settings point at the stand-ins that ./start runs: the WhatsApp gateway
-- (stubs/WhatsAppGateway) and the RASD services' login (stubs/RasdService).
UPDATE AppSettings SET SettingValue = N'http://127.0.0.1:15082/' WHERE SettingName = 'waAPI'
UPDATE AppSettings SET SettingValue = N'local-wa' WHERE SettingName = 'waClientID'
UPDATE AppSettings SET SettingValue = N'local-wa-key' WHERE SettingName = 'waSecKey'
UPDATE AppSettings SET SettingValue = N'local-rasd' WHERE SettingName = 'rsd_usr'
UPDATE AppSettings SET SettingValue = N'local-rasd-pass' WHERE SettingName = 'rsd_psrd'
GO
