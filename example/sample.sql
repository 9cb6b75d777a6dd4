-- Sample rows of the example site: portal 0 has galleries 1 and 2, portal 1 has gallery 3 and its
-- sharing buttons turned off; article 7 of module 2 shows gallery 1.
INSERT INTO Gallery VALUES (1, 0, 'Sample videos', 'Embedded clips and video files.');
INSERT INTO Gallery VALUES (2, 0, 'Harbour clips', 'A gallery of one video.');
INSERT INTO Gallery VALUES (3, 1, 'Second portal', 'Videos of another portal.');
INSERT INTO GalleryLocalization VALUES (1, 'de-DE', 'Beispielvideos', NULL);

INSERT INTO Media (MediaID, GalleryID, Title, Description, MediaType, Info, FileName, ThumbUrl, Position) VALUES
    (1, 1, 'Alpine lake', 'Still water.', 'Embed', 'YouTube', '<iframe width="640" height="360" src="//www.youtube.com/embed/aqz-KE-bpKQ" frameborder="0" allowfullscreen></iframe>', NULL, 1),
    (2, 1, 'Beach walk', 'Waves at noon.', 'Video', NULL, '/Portals/0/LanraVexGallery_ID/1/VideoGallery/beach.mp4', 'poster.png', 2),
    (3, 1, 'City lights', 'Night traffic.', 'Embed', 'YouTube', '<iframe width="640" height="360" src="//www.youtube.com/embed/YE7VzlLtp-4" frameborder="0" allowfullscreen></iframe>', NULL, 3),
    (4, 1, 'Desert road', 'Heat haze.', 'Video', NULL, '/Portals/0/LanraVexGallery_ID/1/VideoGallery/desert.mp4', 'poster.png', 4),
    (5, 1, 'Evening rain', 'Drops on glass.', 'Embed', 'YouTube', '<iframe width="640" height="360" src="//www.youtube.com/embed/ScMzIvxBSi4" frameborder="0" allowfullscreen></iframe>', NULL, 5),
    (6, 2, 'Harbour', 'Boats coming in.', 'Video', NULL, '/Portals/0/LanraVexGallery_ID/2/VideoGallery/harbour.mp4', NULL, 1),
    (7, 3, 'Meadow', 'Grass in the wind.', 'Embed', 'YouTube', '<iframe width="640" height="360" src="//www.youtube.com/embed/aqz-KE-bpKQ" frameborder="0" allowfullscreen></iframe>', NULL, 1);

INSERT INTO ArticleGallery (PortalID, ModuleID, ArticleID, GalleryID) VALUES (0, 2, 7, 1);
INSERT INTO GalleryPortalSettings VALUES (0, 0), (1, 1);
