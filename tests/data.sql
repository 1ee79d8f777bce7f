-- People and roles that the tests read. Safe to load again.
INSERT IGNORE INTO People VALUES
    (1, 'Ann Lee', 'annlee@example.com', 'Ann Lee (CORP)', 1001, 'ann'),
    (2, 'Bob Ray', 'bobray@example.com', 'Bob Ray (CORP)', 1002, 'bob'),
    (3, 'Cy Dunn', 'cydunn@example.com', 'Cy Dunn (CORP)', 1003, 'cy');

INSERT IGNORE INTO PersonRoles VALUES
    (1, 'Admin'),
    (1, 'Reader'),
    (2, 'Reader'),
    (3, 'LongRole------------------------------------------');
