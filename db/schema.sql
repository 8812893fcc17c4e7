-- Schema of the theft-register module. Column names are the entities' property names in lower case.
-- Idempotent: safe to load again.

SET client_min_messages = warning;

CREATE TABLE IF NOT EXISTS region (
    id bigserial PRIMARY KEY,
    name text NOT NULL,
    code int
);

CREATE TABLE IF NOT EXISTS inspectorate (
    id bigserial PRIMARY KEY,
    code int NOT NULL,
    name text NOT NULL,
    longprintname text,
    shortprintname text,
    region_id bigint REFERENCES region (id)
);

CREATE TABLE IF NOT EXISTS inspector (
    id bigserial PRIMARY KEY,
    inspectorate_id bigint REFERENCES inspectorate (id),
    surname text NOT NULL,
    firstname text,
    middlename text,
    post text
);

-- Rights of a user: a code (e.g. "IN") on an entity type (the class name).
CREATE TABLE IF NOT EXISTS userright (
    id bigserial PRIMARY KEY,
    inspector_id bigint NOT NULL REFERENCES inspector (id),
    entitytype text NOT NULL,
    code text NOT NULL,
    UNIQUE (inspector_id, entitytype, code)
);

-- Settings of the region; id is the option's number.
CREATE TABLE IF NOT EXISTS regionoption (
    id bigserial PRIMARY KEY,
    name text,
    valuedata text
);

CREATE TABLE IF NOT EXISTS specialdocumenttype (
    id bigserial PRIMARY KEY,
    code text NOT NULL,
    name text NOT NULL
);

CREATE TABLE IF NOT EXISTS subtype (
    id bigserial PRIMARY KEY,
    name text NOT NULL,
    specialdocumenttype_id bigint NOT NULL REFERENCES specialdocumenttype (id),
    iscoupon boolean NOT NULL DEFAULT false
);

CREATE TABLE IF NOT EXISTS carname (
    id bigserial PRIMARY KEY,
    name text NOT NULL
);

CREATE TABLE IF NOT EXISTS mark (
    id bigserial PRIMARY KEY,
    name text NOT NULL,
    carname_id bigint REFERENCES carname (id)
);

CREATE TABLE IF NOT EXISTS carconstrainttype (
    id bigserial PRIMARY KEY,
    name text NOT NULL
);

-- Persons' cards: number is the person's number, common to the card's versions in every inspectorate.
CREATE TABLE IF NOT EXISTS person (
    id bigserial PRIMARY KEY,
    number bigint,
    version int NOT NULL DEFAULT 1,
    inspectorate_id bigint REFERENCES inspectorate (id),
    isphysical boolean NOT NULL DEFAULT true,
    surname text,
    firstname text,
    middlename text,
    birthdate date,
    fullname text,
    fulladdress text,
    inn text
);

-- Registered vehicles and their registrations (with the plate, SVR and PSM issued).
CREATE TABLE IF NOT EXISTS car (
    id bigserial PRIMARY KEY,
    mark_id bigint REFERENCES mark (id),
    name text,
    issueyear int,
    vin text,
    discardpsmserie text,
    discardpsmnumber int,
    discardpsmissuedate date,
    discardpsmissued text,
    discardsvrserie text,
    discardsvrnumber int,
    discardsvrissuedate date,
    discardsvrissued text
);

CREATE TABLE IF NOT EXISTS caroperation (
    id bigserial PRIMARY KEY,
    car_id bigint NOT NULL REFERENCES car (id),
    person_id bigint REFERENCES person (id),
    inspectorate_id bigint REFERENCES inspectorate (id),
    registrationdate date NOT NULL,
    isactive boolean NOT NULL DEFAULT true,
    color text,
    worknumber text,
    enginenumber text,
    transmissionnumber text,
    mainaxlenumber text,
    otheraxlenumbers text,
    grzserie text,
    grznumber int,
    grzregion int,
    svrserie text,
    svrnumber int,
    psmserie text,
    psmnumber int
);

-- Licences (УТМ): issue, replacement and other operations; isactive marks the licence in force.
CREATE TABLE IF NOT EXISTS commoncertificateoperation (
    id bigserial PRIMARY KEY,
    person_id bigint REFERENCES person (id),
    inspectorate_id bigint REFERENCES inspectorate (id),
    subtype_id bigint REFERENCES subtype (id),
    certificateserie text,
    certificatenumber int,
    operationdate date,
    categories text,
    specialnotes text,
    note text,
    isactive boolean NOT NULL DEFAULT true
);

-- Theft register.
CREATE TABLE IF NOT EXISTS stealing (
    id bigserial PRIMARY KEY,
    inspectorate_id bigint NOT NULL REFERENCES inspectorate (id),
    carname text,
    mark text,
    color text,
    issueyear int,
    vin text,
    worknumber text,
    enginenumber text,
    transmissionnumber text,
    mainaxlenumber text,
    otheraxlenumber text,
    psmserie text,
    psmnumber int,
    psmissuedate date,
    psmissued text,
    svrserie text,
    svrnumber int,
    svrissuedate date,
    svrissued text,
    ownershipdocumentnumber text,
    ownershipdocumentissued text,
    ownershipdocumentissuedate date,
    grznumber text,
    grzdateregistration date,
    ownername text,
    owneraddress text,
    receptfrom text,
    numberletter text,
    note text,
    datestealing date,
    datereturn date,
    placestealing text
);

-- Vehicle restrictions register.
CREATE TABLE IF NOT EXISTS carconstraintregister (
    id bigserial PRIMARY KEY,
    inspectorate_id bigint NOT NULL REFERENCES inspectorate (id),
    carconstrainttype_id bigint REFERENCES carconstrainttype (id),
    carname text,
    mark text,
    color text,
    issueyear int,
    vin text,
    worknumber text,
    enginenumber text,
    transmissionnumber text,
    mainaxlenumber text,
    otheraxlenumber text,
    psmserie text,
    psmnumber int,
    psmissuedate date,
    psmissued text,
    svrserie text,
    svrnumber int,
    svrissuedate date,
    svrissued text,
    ownershipdocumentnumber text,
    ownershipdocumentissued text,
    ownershipdocumentissuedate date,
    grznumber text,
    grzdateregistration date,
    ownername text,
    owneraddress text,
    receptfrom text,
    numberletter text,
    note text,
    dateconstraint date,
    dateremoval date
);

-- Stolen or lost special forms: a range startnumber..endnumber of one serie.
CREATE TABLE IF NOT EXISTS stealingspecialdocument (
    id bigserial PRIMARY KEY,
    inspectorate_id bigint REFERENCES inspectorate (id),
    subtype_id bigint REFERENCES subtype (id),
    serie text,
    startnumber int,
    endnumber int,
    datestealing date,
    datereturn date,
    region text,
    note text,
    islost boolean NOT NULL DEFAULT false,
    ismshlost int,
    operation_id bigint
);

-- Licence deprivations by the traffic police's materials, and their articles.
CREATE TABLE IF NOT EXISTS gibdddeprivation (
    id bigserial PRIMARY KEY,
    inspectorate_id bigint REFERENCES inspectorate (id),
    inspector_id bigint REFERENCES inspector (id),
    punishmentcasetype int,
    deprivationmonthcount int,
    activatedate date,
    deliverydate date,
    enddate date,
    surname text,
    firstname text,
    middlename text,
    birthdate date,
    courtordernumber text,
    note text,
    iscertificatenotdeposited boolean NOT NULL DEFAULT false,
    isdepositedcertificateissued boolean NOT NULL DEFAULT false,
    depositedcertificateissuedate date,
    certificateserie text,
    certificatenumber text,
    certificateissuedate date,
    certificatecategories text,
    certificatespecialnotes text,
    certificateissuedby text
);

CREATE TABLE IF NOT EXISTS gibdddeprivationarticle (
    id bigserial PRIMARY KEY,
    gibdddeprivation_id bigint NOT NULL REFERENCES gibdddeprivation (id) ON DELETE CASCADE,
    article text,
    deprivationmonthcount int
);

CREATE TABLE IF NOT EXISTS guardcontrol (
    id bigserial PRIMARY KEY,
    inspectorate_id bigint NOT NULL REFERENCES inspectorate (id),
    isphysicalperson boolean NOT NULL DEFAULT true,
    name text,
    birthdate date,
    inn text,
    note text
);

CREATE TABLE IF NOT EXISTS utmlimitationbyfssp (
    id bigserial PRIMARY KEY,
    inspectorate_id bigint NOT NULL REFERENCES inspectorate (id),
    surname text,
    firstname text,
    middlename text,
    birthdate date,
    activatedate date,
    enddate date,
    courtordernumber text,
    note text
);

-- Requests for inclusion in the MSH register.
CREATE TABLE IF NOT EXISTS usmtcarrestrictionaboutregistration (
    id bigserial PRIMARY KEY,
    carconstraintregister_id bigint REFERENCES carconstraintregister (id) ON DELETE SET NULL,
    grznumber text,
    vin text,
    mark text,
    carname text,
    ownername text,
    dateconstraint date,
    note text,
    inspectorate_id bigint REFERENCES inspectorate (id),
    requestdate date
);

CREATE TABLE IF NOT EXISTS usmtwrittenorstealingspecialdocument (
    id bigserial PRIMARY KEY,
    stealingspecialdocument_id bigint REFERENCES stealingspecialdocument (id) ON DELETE SET NULL,
    subtype_id bigint REFERENCES subtype (id),
    serie text,
    startnumber int,
    endnumber int,
    datestealing date,
    note text,
    inspectorate_id bigint REFERENCES inspectorate (id),
    requestdate date
);

CREATE TABLE IF NOT EXISTS usmtunavailabledocuments (
    id bigserial PRIMARY KEY,
    stealingspecialdocument_id bigint REFERENCES stealingspecialdocument (id) ON DELETE SET NULL,
    subtype_id bigint REFERENCES subtype (id),
    serie text,
    startnumber int,
    endnumber int,
    datestealing date,
    note text,
    inspectorate_id bigint REFERENCES inspectorate (id),
    requestdate date
);

-- Read-only views.

CREATE OR REPLACE VIEW personview AS
SELECT p.id, p.number, p.version, p.inspectorate_id, p.isphysical, p.surname, p.firstname, p.middlename,
       p.birthdate, p.fullname AS name, p.inn,
       CASE WHEN p.isphysical THEN 'Физическое лицо' ELSE 'Юридическое лицо' END AS persongroupname,
       p.fulladdress AS address
FROM person p;

CREATE OR REPLACE VIEW carview AS
SELECT o.id, o.car_id, c.name, m.name AS mark, c.issueyear, c.vin, o.color, o.worknumber, o.enginenumber,
       o.transmissionnumber, o.mainaxlenumber, o.otheraxlenumbers, o.grzserie, o.grznumber, o.grzregion,
       CASE WHEN o.grznumber IS NULL THEN NULL
            ELSE lpad(o.grznumber::text, 4, '0') || ' ' || coalesce(o.grzserie, '') || ' ' || lpad(coalesce(o.grzregion::text, ''), 2, '0')
       END AS grzfull,
       o.svrserie, o.svrnumber, o.psmserie, o.psmnumber, o.person_id, p.fullname AS ownername,
       p.fulladdress AS owneraddress, o.registrationdate, o.isactive, o.inspectorate_id, i.name AS inspectoratename
FROM caroperation o
JOIN car c ON c.id = o.car_id
LEFT JOIN mark m ON m.id = c.mark_id
LEFT JOIN person p ON p.id = o.person_id
LEFT JOIN inspectorate i ON i.id = o.inspectorate_id;

CREATE OR REPLACE VIEW certificateissueview AS
SELECT c.id, c.person_id, p.number AS personnumber, c.inspectorate_id, c.subtype_id, c.certificateserie AS serie,
       c.certificatenumber AS number, lpad(c.certificatenumber::text, 6, '0') AS numbertext,
       c.operationdate AS dateissued, c.categories, c.specialnotes, c.isactive
FROM commoncertificateoperation c
LEFT JOIN person p ON p.id = c.person_id;

CREATE OR REPLACE VIEW gibdddeprivationview AS
SELECT d.id, d.inspectorate_id, i.code AS inspectoratecode, d.surname, d.firstname, d.middlename,
       trim(concat_ws(' ', d.surname, d.firstname, d.middlename)) AS fio, d.birthdate, d.courtordernumber,
       d.activatedate, d.deliverydate, d.enddate, d.note,
       nullif(trim(concat_ws(' ', d.certificateserie, d.certificatenumber)), '') AS serienumber,
       d.punishmentcasetype,
       CASE d.punishmentcasetype WHEN 1 THEN 'Административное наказание' WHEN 2 THEN 'Уголовное наказание' END AS punishmentcasetypestr,
       d.iscertificatenotdeposited, d.isdepositedcertificateissued, d.depositedcertificateissuedate,
       d.certificateserie, d.certificatenumber, d.certificateissuedate, d.certificateissuedby,
       d.certificatecategories, d.certificatespecialnotes
FROM gibdddeprivation d
LEFT JOIN inspectorate i ON i.id = d.inspectorate_id;

CREATE OR REPLACE VIEW guardcontrolview AS
SELECT g.id, g.inspectorate_id, i.code AS inspectoratecode,
       CASE WHEN g.isphysicalperson THEN 'ФЛ' ELSE 'ЮЛ' END AS persontype,
       g.name, g.birthdate, g.inn, g.note
FROM guardcontrol g
LEFT JOIN inspectorate i ON i.id = g.inspectorate_id;
