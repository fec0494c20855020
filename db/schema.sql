-- The online tables of HightscoreTable: player names, and one record table for each game mode.
CREATE TABLE IF NOT EXISTS users (
    playername VARCHAR(20) NOT NULL PRIMARY KEY
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS standard (
    id INT AUTO_INCREMENT PRIMARY KEY,
    playername VARCHAR(20) NOT NULL,
    scores INT NOT NULL DEFAULT 0
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS survival LIKE standard;
CREATE TABLE IF NOT EXISTS story LIKE standard;
