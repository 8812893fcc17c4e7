-- Reference data that the code names or relies on. Idempotent: fixed ids, ON CONFLICT DO NOTHING.

INSERT INTO region (id, name, code) VALUES
    (1, 'Московская область', 50)
ON CONFLICT DO NOTHING;

INSERT INTO inspectorate (id, code, name, longprintname, shortprintname, region_id) VALUES
    (1, 1, 'Инспекция гостехнадзора № 1', 'Государственная инспекция по надзору за техническим состоянием самоходных машин и других видов техники № 1', 'Инспекция гостехнадзора № 1', 1),
    (2, 2, 'Инспекция гостехнадзора № 2', 'Государственная инспекция по надзору за техническим состоянием самоходных машин и других видов техники № 2', 'Инспекция гостехнадзора № 2', 1)
ON CONFLICT DO NOTHING;

INSERT INTO inspector (id, inspectorate_id, surname, firstname, middlename, post) VALUES
    (1, 1, 'Петров', 'Иван', 'Сергеевич', 'Главный государственный инженер-инспектор')
ON CONFLICT DO NOTHING;

-- The signed-in user's rights: "IN" on the entity types the module asks about.
INSERT INTO userright (inspector_id, entitytype, code) VALUES
    (1, 'Stealing', 'IN'),
    (1, 'CarConstraintRegister', 'IN'),
    (1, 'StealingSpecialDocument', 'IN'),
    (1, 'GibddDeprivation', 'IN'),
    (1, 'GibddDeprivationView', 'IN'),
    (1, 'GuardControl', 'IN'),
    (1, 'GuardControlView', 'IN'),
    (1, 'UTMLimitationByFSSP', 'IN'),
    (1, 'USMTCarRestrictionAboutRegistration', 'IN'),
    (1, 'USMTUnavailableDocuments', 'IN'),
    (1, 'USMTWrittenOrStealingSpecialDocument', 'IN')
ON CONFLICT DO NOTHING;

-- 159: '1' counts the end of a deprivation from the delivery date, anything else from the date the ruling takes effect.
INSERT INTO regionoption (id, name, valuedata) VALUES
    (159, 'Срок лишения отсчитывается от даты вручения постановления', '0')
ON CONFLICT DO NOTHING;

-- Ids 1-3 are Consts.PlatformSpecialDocumentTypeConsts (Svr, Psm, Grz); 7 is the licence (УТМ).
INSERT INTO specialdocumenttype (id, code, name) VALUES
    (1, 'SVR', 'Свидетельство о регистрации машины'),
    (2, 'PSM', 'Паспорт самоходной машины'),
    (3, 'GRZ', 'Государственный регистрационный знак'),
    (4, 'ZAL', 'Свидетельство о регистрации залога'),
    (5, 'TAL', 'Талон'),
    (6, 'OTH', 'Прочая спецпродукция'),
    (7, 'UTM', 'Удостоверение тракториста-машиниста')
ON CONFLICT DO NOTHING;

INSERT INTO subtype (id, name, specialdocumenttype_id, iscoupon) VALUES
    (4, 'Свидетельство о регистрации залога машины', 4, false),
    (5, 'Свидетельство о регистрации аттракциона', 6, false),
    (7, 'Свидетельство на высвободившийся номерной агрегат', 6, false),
    (13, 'Удостоверение тракториста-машиниста (тракториста)', 7, false),
    (15, 'Талон-допуск для аттракционов', 5, false),
    (16, 'Акт о запрещении эксплуатации машин (оборудования)', 6, false),
    (17, 'Свидетельство о соответствии оборудования и оснащённости образовательного процесса', 6, false),
    (18, 'Постановление по делу об административном правонарушении (для физических лиц)', 6, false),
    (23, 'Справка-счёт', 6, false),
    (24, 'Временное разрешение к удостоверению тракториста-машиниста', 7, false),
    (25, 'Свидетельство о регистрации залога группы машин', 4, false),
    (27, 'Удостоверение тракториста-машиниста старого образца', 7, false),
    (28, 'Свидетельство о регистрации машины', 1, false),
    (31, 'Временное разрешение на право управления самоходными машинами', 7, false),
    (35, 'Паспорт самоходной машины', 2, false),
    (36, 'Государственный регистрационный знак', 3, false),
    (38, 'Государственный регистрационный знак «Транзит»', 3, false),
    (41, 'Протокол об административном правонарушении (для физических лиц)', 6, false),
    (46, 'Талон о прохождении государственного технического осмотра', 5, true),
    (59, 'Паспорт самоходной машины и других видов техники (ЕАЭС)', 2, false)
ON CONFLICT DO NOTHING;

INSERT INTO carname (id, name) VALUES
    (1, 'Трактор'),
    (2, 'Экскаватор'),
    (3, 'Погрузчик'),
    (4, 'Прицеп тракторный')
ON CONFLICT DO NOTHING;

INSERT INTO mark (id, name, carname_id) VALUES
    (1, 'Беларус-82.1', 1),
    (2, 'МТЗ-80', 1),
    (3, 'Кировец К-744', 1),
    (4, 'ЭО-2621', 2),
    (5, 'Амкодор 342', 3),
    (6, '2ПТС-4', 4)
ON CONFLICT DO NOTHING;

INSERT INTO carconstrainttype (id, name) VALUES
    (1, 'Запрет на регистрационные действия'),
    (2, 'Арест'),
    (3, 'Запрет на снятие с учёта'),
    (4, 'Залог')
ON CONFLICT DO NOTHING;

-- Keep the id sequences past the fixed ids.
DO $$
DECLARE t text;
BEGIN
    FOREACH t IN ARRAY ARRAY['region', 'inspectorate', 'inspector', 'userright', 'regionoption', 'specialdocumenttype',
                             'subtype', 'carname', 'mark', 'carconstrainttype'] LOOP
        EXECUTE format('SELECT setval(pg_get_serial_sequence(%L, ''id''), (SELECT greatest(max(id), 1) FROM %I))', t, t);
    END LOOP;
END $$;
