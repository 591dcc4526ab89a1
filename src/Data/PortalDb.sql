-- PortalDb.sql
--
-- Creates the PFXiConfig portal database schema and the reference rows the
-- program needs.  Load it into an existing database as its owner:
--
--     psql -v ON_ERROR_STOP=1 -f src/Data/PortalDb.sql
--
-- The file drops and recreates both schemas, so it can be loaded again at any
-- time; every row in them is replaced by the seed below.
--
-- Table and column names follow the EF Core mapping in src/Models (the [Table]
-- and [Column] attributes, otherwise the property name) and are quoted, so they
-- are case-sensitive.  The EF model has no navigation properties, so no foreign
-- keys are declared: a new instrument is stored with FilterWheel = 0 (no wheel)
-- and the program relies only on the keys.

DROP SCHEMA IF EXISTS "PFXi" CASCADE;
DROP SCHEMA IF EXISTS "Identity" CASCADE;

CREATE SCHEMA "PFXi";
CREATE SCHEMA "Identity";

-- ---------------------------------------------------------------------------
-- Tables
-- ---------------------------------------------------------------------------

-- One row per instrument, keyed by its six-digit serial number.  The serial is
-- generated on insert (btnNewInstrument); the column defaults cover the fields a
-- new instrument is created without.
CREATE TABLE "PFXi"."InstrumentConfig" (
    "SerialNo"              serial           NOT NULL,
    "ConfigStage"           integer          NOT NULL DEFAULT 0,
    "MACaddress"            integer          NOT NULL,
    "Description"           varchar(50),
    "DemoInst"              boolean          NOT NULL DEFAULT false,
    "HeaterFitted"          boolean          NOT NULL DEFAULT false,
    "InstType"              integer,
    "FilterWheel"           integer          NOT NULL DEFAULT 0,
    "Scales0"               bigint,
    "Scales1"               bigint,
    "Illuminant"            integer,
    "Observer"              integer,
    "TargetTemp"            integer,
    "HeaterOn"              boolean          NOT NULL DEFAULT false,
    "CellPathIndex"         integer,
    "UnitsMetric"           boolean          NOT NULL DEFAULT false,
    "UserPathLen"           double precision,
    "CellLenCorrection"     boolean          NOT NULL DEFAULT false,
    "UserId"                integer,
    "SampleId"              integer,
    "AveragingEnabled"      boolean          NOT NULL DEFAULT false,
    "AveragingNum"          integer,
    "AveragingMethod"       integer,
    "AveragingPeriod"       integer,
    "LoggingEnabled"        boolean          NOT NULL DEFAULT false,
    "LoggingTarget"         integer,
    "Language"              integer,
    "DateFormat"            integer,
    "DecimalSep"            integer,
    "StockCode"             varchar(50),
    "ArchivingMeasurements" boolean          NOT NULL DEFAULT false,
    "AutoCalibrate"         integer          NOT NULL DEFAULT 0,
    "CalibratePeriod"       integer          NOT NULL DEFAULT 0,
    "GainValues"            bytea            DEFAULT '\x00000000000000000000000000000000'::bytea,
    "NumberOfScales"        integer,
    "LedProfile"            integer          NOT NULL DEFAULT 1,
    "OpticsId"              integer          NOT NULL DEFAULT 1,
    CONSTRAINT "PK_InstrumentConfig" PRIMARY KEY ("SerialNo")
);

-- Manufacturing record of each instrument (one or more rows per serial).
CREATE TABLE "Identity"."Instruments" (
    "ID"               serial       NOT NULL,
    "SerialNo"         varchar(50),
    "Instrument"       varchar(50),
    "StockCode"        varchar(450),
    "MACaddress"       varchar(450),
    "ManufactureDate"  timestamp without time zone,
    "PurchaseDate"     timestamp without time zone,
    "RegCode"          varchar(450),
    "RegistrationDate" timestamp without time zone,
    "SupplierID"       varchar(450),
    "UserID"           varchar(450),
    "WheelNumber"      integer      NOT NULL DEFAULT 0,
    "CertificateID"    varchar(450),
    "NextServiceDate"  date,
    "LastServiceDate"  date,
    "WorkOrder"        varchar(50),
    CONSTRAINT "PK_Instruments" PRIMARY KEY ("ID")
);

-- Instrument models.  "RemoteID" is the type number the program works with
-- (InstrumentConfig.InstType); "ColourScales" holds one letter per scale in
-- IDPosition order: d = on by default, b = not available, a = available, off.
-- Each type leaves at least 33 scales available: the scale passcode splits the
-- available scales into 32 bits for Scales0 and the rest for Scales1, and that
-- rest must not be empty.
CREATE TABLE "PFXi"."InstrumentTypes" (
    "InstrumentType" integer     NOT NULL,
    "Description"    varchar(50),
    "StockCode"      varchar(50),
    "UpgradeCode"    varchar(10),
    "Category"       integer,
    "RemoteID"       integer,
    "ColourScales"   varchar(54),
    "Type"           varchar(50),
    "Sensor"         varchar(50),
    CONSTRAINT "PK_InstrumentTypes" PRIMARY KEY ("InstrumentType")
);

-- Filter wheels; WL1..WL16 are the measured centre wavelengths in tenths of a
-- nanometre, filled in the order of the wheel type's filters.
CREATE TABLE "PFXi"."FilterWheel" (
    "WheelId"   serial  NOT NULL,
    "WheelType" integer NOT NULL DEFAULT 0,
    "WL1"       integer,
    "WL2"       integer,
    "WL3"       integer,
    "WL4"       integer,
    "WL5"       integer,
    "WL6"       integer,
    "WL7"       integer,
    "WL8"       integer,
    "WL9"       integer,
    "WL10"      integer,
    "WL11"      integer,
    "WL12"      integer,
    "WL13"      integer,
    "WL14"      integer,
    "WL15"      integer,
    "WL16"      integer,
    "Archive"   boolean NOT NULL DEFAULT false,
    CONSTRAINT "PK_FilterWheel" PRIMARY KEY ("WheelId")
);

CREATE TABLE "PFXi"."FilterWheelTypes" (
    "Id"   integer     NOT NULL,
    "Name" varchar(50),
    CONSTRAINT "PK_FilterWheelTypes" PRIMARY KEY ("Id")
);

-- The instrument's scale list, in the order of its scale bits.
CREATE TABLE "PFXi"."Scales" (
    "IDPosition"  integer      NOT NULL,
    "Descriptor"  varchar(250),
    "PartNumCell" varchar(50),
    CONSTRAINT "PK_Scales" PRIMARY KEY ("IDPosition")
);

CREATE TABLE "PFXi"."ColourScales" (
    "Id"          integer      NOT NULL,
    "ColourScale" varchar(250),
    "Site"        varchar(50),
    CONSTRAINT "PK_ColourScales" PRIMARY KEY ("Id")
);

-- Scale passcodes issued to customers.
CREATE TABLE "PFXi"."Upgrades" (
    "id"          serial       NOT NULL,
    "SerialNo"    varchar(250),
    "Scale"       varchar(250),
    "Passcode"    varchar(250),
    "UpgradeJson" text,
    "PO"          varchar(250),
    "GeneratedBy" varchar(250),
    "Created"     timestamp without time zone NOT NULL DEFAULT now(),
    CONSTRAINT "PK_Upgrades" PRIMARY KEY ("id")
);

-- Program users.  Role: -1 unauthorised, 0 user, 1 service agent,
-- 2 Telrilix user, 3 tint manufacture, 4 administrator.
CREATE TABLE "PFXi"."UserPassword" (
    "Username" varchar(50)  NOT NULL,
    "Password" varchar(250),
    "Role"     integer      NOT NULL DEFAULT -1,
    CONSTRAINT "PK_UserPassword" PRIMARY KEY ("Username")
);

-- LED drive level per channel, in percent.
CREATE TABLE "PFXi"."LedProfiles" (
    "ProfileId"     integer          NOT NULL,
    "Ch261"         double precision NOT NULL DEFAULT 0,
    "Ch371"         double precision NOT NULL DEFAULT 0,
    "Ch398"         double precision NOT NULL DEFAULT 0,
    "Ch420"         double precision NOT NULL DEFAULT 0,
    "Ch431"         double precision NOT NULL DEFAULT 0,
    "Ch445"         double precision NOT NULL DEFAULT 0,
    "Ch458"         double precision NOT NULL DEFAULT 0,
    "Ch470"         double precision NOT NULL DEFAULT 0,
    "Ch480"         double precision NOT NULL DEFAULT 0,
    "Ch482"         double precision NOT NULL DEFAULT 0,
    "Ch504"         double precision NOT NULL DEFAULT 0,
    "Ch527"         double precision NOT NULL DEFAULT 0,
    "Ch549"         double precision NOT NULL DEFAULT 0,
    "Ch574"         double precision NOT NULL DEFAULT 0,
    "Ch599"         double precision NOT NULL DEFAULT 0,
    "Ch623"         double precision NOT NULL DEFAULT 0,
    "Ch640"         double precision NOT NULL DEFAULT 0,
    CONSTRAINT "PK_LedProfiles" PRIMARY KEY ("ProfileId")
);

-- Optical correction factor per channel.
CREATE TABLE "PFXi"."OpticsTypes" (
    "OpticsTypeId"  integer          NOT NULL,
    "Ch261"         double precision NOT NULL DEFAULT 0,
    "Ch371"         double precision NOT NULL DEFAULT 0,
    "Ch398"         double precision NOT NULL DEFAULT 0,
    "Ch420"         double precision NOT NULL DEFAULT 0,
    "Ch431"         double precision NOT NULL DEFAULT 0,
    "Ch445"         double precision NOT NULL DEFAULT 0,
    "Ch458"         double precision NOT NULL DEFAULT 0,
    "Ch470"         double precision NOT NULL DEFAULT 0,
    "Ch480"         double precision NOT NULL DEFAULT 0,
    "Ch482"         double precision NOT NULL DEFAULT 0,
    "Ch504"         double precision NOT NULL DEFAULT 0,
    "Ch527"         double precision NOT NULL DEFAULT 0,
    "Ch549"         double precision NOT NULL DEFAULT 0,
    "Ch574"         double precision NOT NULL DEFAULT 0,
    "Ch599"         double precision NOT NULL DEFAULT 0,
    "Ch623"         double precision NOT NULL DEFAULT 0,
    "Ch640"         double precision NOT NULL DEFAULT 0,
    CONSTRAINT "PK_OpticsTypes" PRIMARY KEY ("OpticsTypeId")
);

-- ---------------------------------------------------------------------------
-- Reference data
-- ---------------------------------------------------------------------------

-- Scale positions 0..39.  Every descriptor is distinct and none is the start of
-- another, since lists are searched by prefix.
INSERT INTO "PFXi"."Scales" ("IDPosition", "Descriptor", "PartNumCell") VALUES
    ( 0, 'Gardner', 'W600/OG/10'),
    ( 1, 'Saybolt', 'W600/OG/100'),
    ( 2, 'ASTM D1500', 'W600/OG/33'),
    ( 3, 'AOCS Red', 'W600/OG/133'),
    ( 4, 'AOCS Yellow', 'W600/OG/133'),
    ( 5, 'Lovibond Red', 'W600/OG/25'),
    ( 6, 'Lovibond Yellow', 'W600/OG/25'),
    ( 7, 'Lovibond Blue', 'W600/OG/25'),
    ( 8, 'Lovibond Neutral', 'W600/OG/25'),
    ( 9, 'Pt-Co/Hazen/APHA', 'W600/OG/50'),
    (10, 'Iodine', 'W600/OG/10'),
    (11, 'EBC', 'W600/OG/10'),
    (12, 'ASBC', 'W600/OG/10'),
    (13, 'CIE L*a*b*', 'W600/OG/10'),
    (14, 'CIE XYZ', 'W600/OG/10'),
    (15, 'CIE Yxy', 'W600/OG/10'),
    (16, 'Hunter Lab', 'W600/OG/10'),
    (17, 'European Pharmacopoeia (B)', 'W600/OG/10'),
    (18, 'European Pharmacopoeia (BY)', 'W600/OG/10'),
    (19, 'European Pharmacopoeia (Y)', 'W600/OG/10'),
    (20, 'European Pharmacopoeia (GY)', 'W600/OG/10'),
    (21, 'European Pharmacopoeia (R)', 'W600/OG/10'),
    (22, 'Chinese Pharmacopoeia', 'W600/OG/10'),
    (23, 'US Pharmacopoeia', 'W600/OG/10'),
    (24, 'Klett', 'W600/OG/40'),
    (25, 'Dominant Wavelength', 'W600/OG/10'),
    (26, 'Yellowness Index', 'W600/OG/10'),
    (27, 'Whiteness Index', 'W600/OG/10'),
    (28, 'Chlorophyll', 'W600/OG/10'),
    (29, 'Beta-Carotene', 'W600/OG/10'),
    (30, 'Acid Wash', 'W600/OG/50'),
    (31, 'ICUMSA', 'W600/OG/10'),
    (32, 'ADMI', 'W600/OG/50'),
    (33, 'Hess-Ives', 'W600/OG/10'),
    (34, 'Pfund (Honey)', 'W600/OG/10'),
    (35, 'DOBI', 'W600/OG/10'),
    (36, 'Mineral Oil Colour', 'W600/OG/33'),
    (37, 'Colour Difference (Delta E)', 'W600/OG/10'),
    (38, 'Transmittance', 'W600/OG/10'),
    (39, 'USDA Rosin', 'W600/OG/20');

-- The same 40 scales as offered for upgrades; Site 'UK' scales are the ones
-- shown for an instrument already on record.
INSERT INTO "PFXi"."ColourScales" ("Id", "ColourScale", "Site") VALUES
    ( 1, 'Gardner', 'UK'),
    ( 2, 'Saybolt', 'US'),
    ( 3, 'ASTM D1500', 'UK'),
    ( 4, 'AOCS Red', 'US'),
    ( 5, 'AOCS Yellow', 'US'),
    ( 6, 'Lovibond Red', 'UK'),
    ( 7, 'Lovibond Yellow', 'UK'),
    ( 8, 'Lovibond Blue', 'UK'),
    ( 9, 'Lovibond Neutral', 'UK'),
    (10, 'Pt-Co/Hazen/APHA', 'UK'),
    (11, 'Iodine', 'UK'),
    (12, 'EBC', 'UK'),
    (13, 'ASBC', 'US'),
    (14, 'CIE L*a*b*', 'UK'),
    (15, 'CIE XYZ', 'UK'),
    (16, 'CIE Yxy', 'UK'),
    (17, 'Hunter Lab', 'UK'),
    (18, 'European Pharmacopoeia (B)', 'UK'),
    (19, 'European Pharmacopoeia (BY)', 'UK'),
    (20, 'European Pharmacopoeia (Y)', 'UK'),
    (21, 'European Pharmacopoeia (GY)', 'UK'),
    (22, 'European Pharmacopoeia (R)', 'UK'),
    (23, 'Chinese Pharmacopoeia', 'UK'),
    (24, 'US Pharmacopoeia', 'US'),
    (25, 'Klett', 'UK'),
    (26, 'Dominant Wavelength', 'UK'),
    (27, 'Yellowness Index', 'UK'),
    (28, 'Whiteness Index', 'UK'),
    (29, 'Chlorophyll', 'UK'),
    (30, 'Beta-Carotene', 'UK'),
    (31, 'Acid Wash', 'UK'),
    (32, 'ICUMSA', 'UK'),
    (33, 'ADMI', 'UK'),
    (34, 'Hess-Ives', 'UK'),
    (35, 'Pfund (Honey)', 'UK'),
    (36, 'DOBI', 'UK'),
    (37, 'Mineral Oil Colour', 'UK'),
    (38, 'Colour Difference (Delta E)', 'UK'),
    (39, 'Transmittance', 'UK'),
    (40, 'USDA Rosin', 'UK');

INSERT INTO "PFXi"."FilterWheelTypes" ("Id", "Name") VALUES
    (0, '880/995'),
    (1, '195'),
    (2, '195/Klett'),
    (3, '195/400'),
    (4, 'Klett');      -- the old Klett wheel, no longer made

-- Instrument types.  The program gives wheel type 0 to types 1..7 (880/995
-- family, Category 0) and wheel types 1 or 2 to types 12..17 (195 family,
-- Category 1, or 2 for the 195/Klett wheel); an upgrade offers the types whose
-- Category equals the fitted wheel's type.  195-family stock codes start with
-- 13719, which selects the 195 demo scale set.  Stock codes carry no version
-- (no dots); the program appends heater and version parts itself.
INSERT INTO "PFXi"."InstrumentTypes"
    ("InstrumentType", "Description", "StockCode", "UpgradeCode", "Category", "RemoteID",
     "ColourScales", "Type", "Sensor") VALUES
    ( 1, 'PFXi-880/L', '137181', 'UPG-880L', 0,  1,
     'dddaaaaaadabbdaaaaaaaaaabaaabbaaaaabdaaa', 'PFXi-880', 'PFX-i701'),
    ( 2, 'PFXi-880/P', '137182', 'UPG-880P', 0,  2,
     'abbaaaaaaaabbdaaadddddddaaaaaabaaaabaadb', 'PFXi-880', 'PFX-i701'),
    ( 3, 'PFXi-950', '137183', 'UPG-950', 0,  3,
     'aaaddddaaaaaaaaaabbbbbbbaaaaddaaaaadaaaa', 'PFXi-950', 'PFX-i701'),
    ( 4, 'PFXi-995', '137184', 'UPG-995', 0,  4,
     'daaaaaaaadaaadaaaaaaaaaabddaaaaaaaaaadaa', 'PFXi-995', 'PFX-i722'),
    ( 5, 'PFXi-959', '137185', 'UPG-959', 0,  5,
     'aaabbaaaaaaddaaaaaaaaaaaaaaabbadaadbbaaa', 'PFXi-959', 'PFX-i710'),
    (12, 'PFXi-195/1', '137191', 'UPG-195-1', 1, 12,
     'aaaaaddddaaaabbbbaaaaaaaababaaaaadaaabaa', 'PFXi-195', 'PFX-i722'),
    (13, 'PFXi-195/2', '137192', 'UPG-195-2', 1, 13,
     'daaaaaaaaddaabbbbaaaaaaaababaaaaadaaabaa', 'PFXi-195', 'PFX-i722'),
    (14, 'PFXi-195/3', '137193', 'UPG-195-3', 2, 14,
     'aaaaaddaaaaaabbbbaaaaaaadbabaaaadaaaabaa', 'PFXi-195', 'PFX-i722');

-- Filter wheels: free wheels of each type, one archived wheel, the old Klett
-- wheel (the program shows no wavelengths for it) and the wheels fitted to the
-- seeded instruments (10, 11, 12).
INSERT INTO "PFXi"."FilterWheel" ("WheelId", "WheelType", "WL1", "WL2", "WL3", "WL4", "WL5", "WL6", "WL7", "WL8", "WL9", "WL10", "WL11", "WL12", "WL13", "WL14", "WL15", "WL16", "Archive") VALUES
    ( 1, 0, 4200, 4446, 4609, 4689, 4906, 5098, 5314, 5491, 5701, 5937, 6055, 6308, 6444, 6703, 6843, 7112, false),
    ( 2, 0, 4189, 4456, 4598, 4714, 4891, 5101, 5287, 5505, 5708, 5944, 6053, 6293, 6462, 6700, 6846, 7109, false),
    ( 3, 0, 4214, 4441, 4601, 4687, 4905, 5108, 5294, 5503, 5693, 5962, 6050, 6296, 6459, 6689, 6856, 7098, true),
    ( 4, 1, 4187, 4455, 4708, 5094, 5503, 5943, 6312, 6700, 7096, NULL, NULL, NULL, NULL, NULL, NULL, NULL, false),
    ( 5, 1, 4194, 4453, 4693, 5112, 5500, 5946, 6309, 6689, 7106, NULL, NULL, NULL, NULL, NULL, NULL, NULL, false),
    ( 6, 2, 4212, 4450, 4696, 5109, 5489, 5956, 6298, 6714, 7091, 4201, NULL, NULL, NULL, NULL, NULL, NULL, false),
    ( 7, 3, 4009, 4189, 4456, 4698, 5114, 5491, 5951, 6287, 6705, 7108, 4194, NULL, NULL, NULL, NULL, NULL, false),
    ( 8, 4, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, false),
    ( 9, 2, 4201, 4437, 4705, 5108, 5494, 5953, 6293, 6712, 7100, 4196, NULL, NULL, NULL, NULL, NULL, NULL, false),
    (10, 0, 4208, 4444, 4603, 4693, 4912, 5100, 5296, 5509, 5689, 5956, 6048, 6314, 6441, 6701, 6837, 7105, false),
    (11, 1, 4193, 4462, 4700, 5096, 5509, 5939, 6306, 6698, 7114, NULL, NULL, NULL, NULL, NULL, NULL, NULL, false),
    (12, 2, 4196, 4459, 4689, 5106, 5498, 5964, 6291, 6701, 7087, 4205, NULL, NULL, NULL, NULL, NULL, NULL, false);

-- Wheel ids given to new wheels continue after the seeded ones.
DO $$
BEGIN
    PERFORM setval(pg_get_serial_sequence('"PFXi"."FilterWheel"', 'WheelId'),
                   (SELECT max("WheelId") FROM "PFXi"."FilterWheel"));
END
$$;

-- LED profiles and optics types referenced by InstrumentConfig."LedProfile"
-- and "OpticsId".  No value is zero: the program divides by the optics factor.
INSERT INTO "PFXi"."LedProfiles" ("ProfileId", "Ch261", "Ch371", "Ch398", "Ch420", "Ch431", "Ch445", "Ch458", "Ch470", "Ch480", "Ch482", "Ch504", "Ch527", "Ch549", "Ch574", "Ch599", "Ch623", "Ch640") VALUES
    (1, 62, 48, 55, 70, 66, 58, 52, 60, 45, 47, 64, 72, 68, 57, 50, 43, 39),
    (2, 80, 65, 71, 84, 77, 69, 63, 74, 59, 61, 76, 88, 82, 70, 62, 54, 48);

INSERT INTO "PFXi"."OpticsTypes" ("OpticsTypeId", "Ch261", "Ch371", "Ch398", "Ch420", "Ch431", "Ch445", "Ch458", "Ch470", "Ch480", "Ch482", "Ch504", "Ch527", "Ch549", "Ch574", "Ch599", "Ch623", "Ch640") VALUES
    (1, 3.2, 2.4, 1.8, 1.25, 1.1, 1.0, 0.95, 0.9, 0.85, 0.85, 0.8, 0.75, 0.8, 0.9, 1.05, 1.3, 1.6),
    (2, 4.0, 2.9, 2.1, 1.5, 1.3, 1.15, 1.05, 1.0, 0.95, 0.9, 0.85, 0.8, 0.85, 0.95, 1.1, 1.4, 1.75);

-- Users.  Passwords are held as salt:hash (PBKDF2-SHA256, 10000 rounds, Form1.HashPassword);
-- these are admin/admin, service/service and blocked/blocked.
INSERT INTO "PFXi"."UserPassword" ("Username", "Password", "Role") VALUES
    ('admin',   '01iLXNCKdrM47SefChzjiA==:ADM8tZG8oTD35xfzxuS7LpJfn6q+rC3AJQo+B4UDZIs=',    4),
    ('service', 'tSceJQRFLVNoiT4ziLNLkg==:EYRae00nDNjIuk3MXRcL5j79X+q+b4OwnzIAb+SS3o8=',  1),
    ('blocked', 'NHdDozF572pLWlpph7/q7A==:9yi1o+pF8PQ3RryWXBTL6iY5cC6fIftA/sRyctzHzqQ=', -1);

-- Instruments.  Each has its own wheel, a MAC address (low three bytes) one
-- above the previous, and the description and stock code of its type.
-- Scales0 holds bits for scales 0..31 and Scales1 for scales 32..39; the bits
-- set are the scales its type has on by default.  Combo box indexes:
-- Illuminant 0..3, Observer 0..1, CellPathIndex 0..21, UserId/SampleId 0..2,
-- AveragingMethod 0..1, LoggingTarget 0..3.  AveragingPeriod is hours * 60 +
-- minutes.  GainValues byte 0 = 1 means auto gain.
INSERT INTO "PFXi"."InstrumentConfig" (
    "SerialNo", "ConfigStage", "MACaddress", "Description", "DemoInst", "HeaterFitted",
    "InstType", "FilterWheel", "Scales0", "Scales1", "Illuminant", "Observer",
    "TargetTemp", "HeaterOn", "CellPathIndex", "UnitsMetric", "UserPathLen", "CellLenCorrection",
    "UserId", "SampleId", "AveragingEnabled", "AveragingNum", "AveragingMethod", "AveragingPeriod",
    "LoggingEnabled", "LoggingTarget", "Language", "DateFormat", "DecimalSep", "StockCode",
    "ArchivingMeasurements", "AutoCalibrate", "CalibratePeriod", "GainValues", "NumberOfScales", "LedProfile",
    "OpticsId"
) VALUES
    (100001, 0, 4097, 'PFXi-880/L', false, true, 1, 10, 8711, 16,
     3, 1, 25, true, 5, true, 10, false, 0, 0, true, 1, 0, 0,
     true, 0, 0, 0, 0, '137181', false, 1, 1000, '\x01000000000000000000000000000000'::bytea, 40, 1, 1),
    (100002, 0, 4098, 'PFXi-195/1', false, false, 12, 11, 480, 2,
     2, 0, 25, false, 9, true, 10, false, 0, 0, false, 1, 0, 0,
     false, 0, 0, 0, 0, '137191', false, 0, 1000, '\x00000000000000000000000000000000'::bytea, 40, 1, 1),
    (100003, 0, 4099, 'PFXi-195/3', true, false, 14, 12, 16777312, 1,
     2, 0, 25, false, 5, false, 10, false, 0, 0, false, 1, 0, 0,
     false, 0, 0, 0, 0, '137193', false, 1, 1000, '\x01000000000000000000000000000000'::bytea, 40, 1, 1);

-- The next instrument gets the next six-digit serial after the seeded ones.
DO $$
BEGIN
    PERFORM setval(pg_get_serial_sequence('"PFXi"."InstrumentConfig"', 'SerialNo'),
                   GREATEST((SELECT max("SerialNo") FROM "PFXi"."InstrumentConfig"), 100000));
END
$$;

-- Manufacturing records of the seeded instruments.  A heated instrument has
-- ' Heated' after its description and 'H' after its stock code.  MACaddress is
-- the full address as hex text without colons: the company part 02:50:46
-- followed by the instrument's MACaddress number above as three bytes.
INSERT INTO "Identity"."Instruments"
    ("SerialNo", "Instrument", "StockCode", "MACaddress", "ManufactureDate", "WheelNumber", "WorkOrder") VALUES
    ('100001', 'PFXi-880/L Heated', '137181H', '025046001001', '2024-03-12 10:15:00', 10, 'WO-1001'),
    ('100002', 'PFXi-195/1', '137191', '025046001002', '2024-05-20 14:40:00', 11, 'WO-1002'),
    ('100003', 'PFXi-195/3', '137193', '025046001003', '2024-09-03 09:05:00', 12, 'WO-1003');

-- "PFXi"."Upgrades" starts empty.
