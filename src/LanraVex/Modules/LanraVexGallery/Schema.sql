-- The tables of the LanraVexGallery module.
CREATE TABLE Gallery (
    GalleryID INTEGER PRIMARY KEY,
    PortalID INTEGER NOT NULL,
    Title TEXT NOT NULL,
    Description TEXT
);

CREATE TABLE GalleryLocalization (
    GalleryID INTEGER NOT NULL REFERENCES Gallery (GalleryID),
    LocaleCode TEXT NOT NULL,
    Title TEXT,
    Description TEXT,
    PRIMARY KEY (GalleryID, LocaleCode)
);

CREATE TABLE Media (
    MediaID INTEGER PRIMARY KEY,
    GalleryID INTEGER NOT NULL REFERENCES Gallery (GalleryID),
    Title TEXT,
    Description TEXT,
    MediaType TEXT NOT NULL, -- 'Video' (FileName is a video file's URL) or 'Embed' (FileName is embed code)
    Info TEXT,               -- the embed code's source, such as 'YouTube'
    FileName TEXT NOT NULL,
    ThumbUrl TEXT,
    Position INTEGER NOT NULL DEFAULT 0,
    DateUploaded TEXT NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE MediaLocalization (
    MediaID INTEGER NOT NULL REFERENCES Media (MediaID),
    LocaleCode TEXT NOT NULL,
    Title TEXT,
    Description TEXT,
    PRIMARY KEY (MediaID, LocaleCode)
);

CREATE TABLE ArticleGallery (
    ArticleGalleryID INTEGER PRIMARY KEY,
    PortalID INTEGER NOT NULL,
    ModuleID INTEGER NOT NULL,
    ArticleID INTEGER NOT NULL,
    GalleryID INTEGER NOT NULL REFERENCES Gallery (GalleryID)
);

CREATE TABLE GalleryPortalSettings (
    PortalID INTEGER PRIMARY KEY,
    DisableSharingButtons INTEGER NOT NULL DEFAULT 0
);
