CREATE TABLE IF NOT EXISTS UserDataClasses (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    UserName TEXT,
    FirstName TEXT,
    LastName TEXT
);
CREATE TABLE IF NOT EXISTS ConversationDataClasses (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Initiated DATETIME NOT NULL,
    Active BIT NOT NULL,
    Mode INTEGER NOT NULL,
    Address TEXT,
    User_ID INTEGER REFERENCES UserDataClasses (ID)
);
CREATE TABLE IF NOT EXISTS ConversationHistoryDataClasses (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Message TEXT,
    MessageDateTime DATETIME NOT NULL,
    UserInitiated BIT NOT NULL,
    Tag TEXT,
    TagType TEXT,
    Conversation_ID INTEGER REFERENCES ConversationDataClasses (ID)
);
