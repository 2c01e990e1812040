-- The platform's language strings, read on the boot and login path before the game's own
-- (bundle language/plat_language.unity3d, object "plat_language"), as the SQL that builds its
-- SQLite database: one row per key as the code writes it, one text column per language (named as
-- EWCGLanguage). Only the rows the jobs read are here; a missing text reads as its key.
CREATE TABLE plat_language (
    lang_key TEXT PRIMARY KEY NOT NULL,
    EN_US TEXT, ZH_CN TEXT, ZH_TW TEXT, RU_RU TEXT, KO_KR TEXT, JA_JP TEXT, AR_AR TEXT,
    TR_TR TEXT, DE_DE TEXT, FR_FR TEXT, ES_ES TEXT, PT_PT TEXT, IT_IT TEXT
);
INSERT INTO plat_language (lang_key, EN_US) VALUES
    ('#*confirm', 'OK'),
    ('#*Confirm', 'OK'),
    ('#*comfirm', 'OK'),
    ('#*cancel', 'Cancel'),
    ('#*gameres_downloading', 'Downloading resources: '),
    ('#*new_res', 'New resources are available. Please restart the game.'),
    ('#*update_resource', '{0} of resources need to be downloaded.'),
    ('#*update_resource_nonwifi', '{0} of resources need to be downloaded. You are not on Wi-Fi.'),
    ('#*memory_not_enough_clear', 'Not enough storage space. Please free some space and try again.'),
    ('#*expand_res_fail', 'The resources could not be unpacked.'),
    ('#*phpconfigdownloadfail', 'The configuration could not be downloaded.'),
    ('#*phpgamebeforenoticedownloadfail', 'The notices could not be downloaded.'),
    ('#*forcedupdateclientversiontip', 'Version {0} is out. Please update the game to play on.'),
    ('#*forcedupdate', 'Update'),
    ('#*promptupdateclientversiontip', 'Version {0} is out. Update now?'),
    ('#*promptupdatecancel', 'Later'),
    ('#*promptupdateok', 'Update'),
    ('#*downloadgamebeforenotice', 'Loading notices...'),
    ('#*sever_still_close', 'The server is under maintenance. Please try again later.'),
    ('#*initializefail_tip', 'Initialization failed.'),
    ('#*connectfail_tip', 'Could not connect to the server.'),
    ('#*disconnect_tip', 'The connection to the server was lost.'),
    ('#*wrongusername_tip', 'Wrong account name or password.'),
    ('#*signin_success_tip', 'Signed in.'),
    ('#*loadshader', 'Loading shaders...'),
    ('#*loadcommonab', 'Loading common resources...');
