-- The game's language strings (bundle language/language.unity3d, object "language"), as the SQL
-- that builds its SQLite database: one row per key as the code writes it, one text column per
-- language (named as EWCGLanguage). Only the rows the jobs read are here; a missing text reads as
-- its key.
CREATE TABLE language (
    lang_key TEXT PRIMARY KEY NOT NULL,
    EN_US TEXT, ZH_CN TEXT, ZH_TW TEXT, RU_RU TEXT, KO_KR TEXT, JA_JP TEXT, AR_AR TEXT,
    TR_TR TEXT, DE_DE TEXT, FR_FR TEXT, ES_ES TEXT, PT_PT TEXT, IT_IT TEXT
);
INSERT INTO language (lang_key, EN_US, ZH_CN) VALUES
    ('#*donotopenmicbspeakerisoff', 'Please turn on the speaker before turning on the microphone.', '请先打开扬声器，再打开麦克风'),
    ('#*donotcloseSpeakerbmicison', 'Please turn off the microphone before turning off the speaker.', '请先关闭麦克风，再关闭扬声器');
INSERT INTO language (lang_key, EN_US) VALUES
    ('#*email_binding_centertip', 'A confirmation mail has been sent to your address.'),
    ('#*battle_data_not_match', 'This battle was played with another version of the game data.'),
    ('#*view_count', 'Views: {0}'),
    ('#*voted_count', 'Likes: {0}'),
    ('#*is_last_page', 'This is the last page.'),
    ('#*confirm', 'OK'),
    ('#*Confirm', 'OK'),
    ('#*comfirm', 'OK'),
    ('#*cancel', 'Cancel'),
    ('#*loadshader', 'Loading shaders...'),
    ('#*loadcommonab', 'Loading common resources...'),
    ('#*start_audio_speech_fail', 'Recording failed.'),
    ('#*voice_record_time_limited', 'The recording is too short.'),
    ('#*chat_audio_download_fail', 'The voice message could not be downloaded.'),
    ('#*play_audio_fail', 'The voice message could not be played.'),
    ('#*timesecond', '{0} s'),
    ('#*youmepermessiontip', 'Please allow the game to use the microphone.'),
    ('#*youmeimpermessiontip', 'Please allow the game to use the microphone.'),
    ('#*client_version_lower', 'This needs a newer version of the game. Please update it.'),
    ('#*custom_battle_ready_roomId', 'Room ID: {0}'),
    ('#*player_res_not_enough', 'Not enough {0}.'),
    ('#*currency_gem', 'gems'),
    ('#*rename_free', 'The first rename is free.'),
    ('#*changeNameSuccess', 'Your name has been changed.'),
    ('#*rename_failed_400', 'The name is empty.'),
    ('#*rename_failed_401', 'The name is too long.'),
    ('#*rename_failed_403', 'That name is taken.'),
    ('#*rename_failed_404', 'Not enough gems.'),
    ('#*name_can_not_be_null', 'Please enter a name.'),
    ('#*new_name_same_old_name', 'That is your name already.'),
    ('#*confirm_payment_purchase', 'Pay {0} {1}?'),
    ('#*GEM', 'gems'),
    ('#*redeem_empty', 'Please enter a code.'),
    ('#*redeem_invalid', 'This code is not valid.'),
    ('#*redeem_used', 'This code has been used.'),
    ('#*bindsuc', 'The account is bound.');
INSERT INTO language (lang_key, EN_US, ZH_CN) VALUES
    ('#*EN_US_name', 'English', 'English'),
    ('#*ZH_CN_name', '简体中文', '简体中文'),
    ('#*language_name_EN_US', 'English', 'English'),
    ('#*language_name_ZH_CN', '简体中文', '简体中文');
INSERT INTO language (lang_key, EN_US) VALUES
    ('#*guild_donate_log_item', '{0} gave you {1} {2}.'),
    ('#*XNum', 'x{0}'),
    ('#*currency_guild_coin', 'guild coins');
INSERT INTO language (lang_key, EN_US) VALUES
    ('#*qualifying_rule_title', 'Ranked match rules'),
    ('#*qualifying_rule_content', 'A ranked win gives a star and a loss takes one. Enough stars promote you to the next grade; a loss with no stars left takes you down a grade. At the season''s end your grade and rank give their rewards.'),
    ('#*team_rule_title', 'Lineup rules'),
    ('#*team_rule_content', 'Choose a race and put its units and heroes into the lineup, as many as the team allows. The saved lineup is the one you take into battle.'),
    ('#*equitable_arena_rule_title', 'Arena rules'),
    ('#*equitable_arena_rule_content', 'Pay the challenge to start a run. Each battle of the run adds a win or a loss; the run ends after its most wins or losses, and its balance box grows with your wins.'),
    ('#*uid', 'ID:{0}'),
    ('#*forbid_match', 'You left a match, so you can''t search for one until the penalty ends.'),
    ('#*sdk_usercenter_account', 'Account center'),
    ('#*sdk_usercenter_service', 'Customer service'),
    ('#*qa_connect_black', 'Please choose how to contact you and enter it.'),
    ('#*qa_content_black', 'Please enter your feedback.'),
    ('#*thanks_for_feedback', 'Thank you for your feedback.');
