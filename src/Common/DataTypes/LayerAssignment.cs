namespace Zenravo.Common.DataTypes
{    
    /// <summary>
    /// Назначение слоёв для СПДС (САПР для проектирования)
    /// </summary>
    public enum LayerAssignment
    {
        /// <summary>
        /// Стандартный слой типа "все остальное"
        /// </summary>
        Default,
        /// <summary>
        /// Стандартный слой для "Пространства листа"
        /// </summary>
        VPORTS,
        /// <summary>
        /// Граница мелкого масштаба
        /// </summary>
        GIS_Border_500,
        /// <summary>
        /// Граница среднего масштаба
        /// </summary>
        GIS_Border_1000,
        /// <summary>
        /// Граница крупного масштаба
        /// </summary>
        GIS_Border_2000,
        /// <summary>
        /// Граница очень крупного масштаба
        /// </summary>
        GIS_Border_5000,
        /// <summary>
        /// Болото
        /// </summary>
        SRV_Moor_025,
        /// <summary>
        /// Водо-охранная зона
        /// </summary>
        SRV_WaterSaveZone_025,
        /// <summary>
        /// Геокриология
        /// </summary>
        SRV_Geocryology_025,
        /// <summary>
        /// Геология
        /// </summary>
        SRV_Geology_025,
        /// <summary>
        /// Геология
        /// </summary>
        SRV_Geology_050,
        /// <summary>
        /// Геология
        /// </summary>
        SRV_Geology_070,
        /// <summary>
        /// Геология точки
        /// </summary>
        SRV_GeoPoint_025,
        /// <summary>
        /// Геологическая сеть
        /// </summary>
        SRV_GeoNet_025,
        /// <summary>
        /// Геологический процесс
        /// </summary>
        SRV_GeoProcess,
        /// <summary>
        /// Геология штриховка
        /// </summary>
        SRV_GeoHatch,
        /// <summary>
        /// Геологические подписи
        /// </summary>
        SRV_GeoText,
        /// <summary>
        /// Гидрографические подписи
        /// </summary>
        SRV_HydroText,
        /// <summary>
        /// Гидрогеология
        /// </summary>
        SRV_HydroGeology,
        /// <summary>
        /// Геофизика
        /// </summary>
        SRV_Geophysic_025,
        /// <summary>
        /// Геофизика
        /// </summary>
        SRV_Geophysic_050,
        /// <summary>
        /// Гидрография
        /// </summary>
        SRV_Hydrography_025,
        /// <summary>
        /// Гидрология
        /// </summary>
        SRV_Hydrology_025,
        /// <summary>
        /// Границы администрирования
        /// </summary>
        SRV_Border_Adm,
        /// <summary>
        /// Свойства границ
        /// </summary>
        SRV_Border_Properties,
        /// <summary>
        /// Границы
        /// </summary>
        SRV_Border_025,
        /// <summary>
        /// Грунт
        /// </summary>
        SRV_Soil_025,
        /// <summary>
        /// Дорожные сети
        /// </summary>
        SRV_Road_025,
        /// <summary>
        /// Железные дороги
        /// </summary>
        SRV_Railway_025,
        /// <summary>
        /// Здание
        /// </summary>
        SRV_Building_025,
        /// <summary>
        /// Модификации
        /// </summary>
        SRV_Modification1_025,
        /// <summary>
        /// Модификации
        /// </summary>
        SRV_Modification2_025,
        /// <summary>
        /// Модификации
        /// </summary>
        SRV_Modification3_025,
        /// <summary>
        /// Модификации
        /// </summary>
        SRV_Modification4_025,
        /// <summary>
        /// Модификации
        /// </summary>
        SRV_Modification5_025,
        /// <summary>
        /// Модификации
        /// </summary>
        SRV_Modification6_025,
        /// <summary>
        /// Модификации
        /// </summary>
        SRV_Modification7_025,
        /// <summary>
        /// Модификации
        /// </summary>
        SRV_Modification8_025,
        /// <summary>
        /// Модификации
        /// </summary>
        SRV_Modification9_025,
        /// <summary>
        /// Стандартный слой для буровых скважин
        /// </summary>
        SRV_Waterwell_025,
        /// <summary>
        /// Контур 
        /// </summary>
        SRV_Contour_025,
        /// <summary>
        /// Планировка участка
        /// </summary>
        SRV_Layout_025,
        /// <summary>
        /// Линия связи
        /// </summary>
        SRV_CommunicationLine_025,
        /// <summary>
        /// Кабель связи
        /// </summary>
        SRV_CommunicationCable,
        /// <summary>
        /// Кабель высокого напряжения
        /// </summary>
        SRV_HighEnergyCable,
        /// <summary>
        /// Кабель низкого напряжения
        /// </summary>
        SRV_LowEnergyCable,
        /// <summary>
        /// Линия электропередач
        /// </summary>
        SRV_EnergyLine_025,
        /// <summary>
        /// Линия электропередач высокого напряжения
        /// </summary>
        SRV_HighEnergyLine,
        /// <summary>
        /// Линия электропередач низкого напряжения
        /// </summary>
        SRV_LowEnergyLine,
        /// <summary>
        /// Оборудование
        /// </summary>
        SRV_Hardware_025,
        /// <summary>
        /// Ограждение
        /// </summary>
        SRV_Enclosure_025,
        /// <summary>
        /// Столб
        /// </summary>
        SRV_Pillar_025,
        /// <summary>
        /// Скос
        /// </summary>
        SRV_Declivity_025,
        /// <summary>
        /// Кол 
        /// </summary>
        SRV_Picket_025,
        /// <summary>
        /// Кол нулевой
        /// </summary>
        SRV_TopPicket_025,
        /// <summary>
        /// Проект
        /// </summary>
        SRV_Design_025,
        /// <summary>
        /// Пикетаж
        /// </summary>
        SRV_Picketage_025,
        /// <summary>
        /// Промышленная площадка
        /// </summary>
        SRV_IndustrialSite_025,
        /// <summary>
        /// Отметка
        /// </summary>
        SRV_Area_025,
        /// <summary>
        /// Поверхность
        /// </summary>
        SRV_Surface_025,
        /// <summary>
        /// Проектируемое строительство
        /// </summary>
        SRV_ProjectConstruction_070,
        /// <summary>
        /// Профиль
        /// </summary>
        SRV_Profile_025,
        /// <summary>
        /// Мера
        /// </summary>
        SRV_Measure_025,
        /// <summary>
        /// Растр
        /// </summary>
        SRV_Raster_025,
        /// <summary>
        /// Растровая интенсивность
        /// </summary>
        SRV_RasterIntensity,
        /// <summary>
        /// Растровый орто
        /// </summary>
        SRV_RasterOrtho,
        /// <summary>
        /// Растровая разница высот
        /// </summary>
        SRV_RasterHeightDifference,
        /// <summary>
        /// Растровая штриховка тени
        /// </summary>
        SRV_RasterShadowHatch,
        /// <summary>
        /// Рельеф
        /// </summary>
        SRV_Relief_025,
        /// <summary>
        /// Рельеф
        /// </summary>
        SRV_Relief_050,
        /// <summary>
        /// Скважина
        /// </summary>
        SRV_Hole_025,
        /// <summary>
        /// Скрытое 
        /// </summary>
        SRV_Hidden_025,
        /// <summary>
        /// Скрытая геология
        /// </summary>
        SRV_HiddenGeo_025,
        /// <summary>
        /// Скрытая гидрография
        /// </summary>
        SRV_HiddenHydro_025,
        /// <summary>
        /// Сооружение
        /// </summary>
        SRV_Construction_025,
        /// <summary>
        /// Гидротехническое сооружение
        /// </summary>
        SRV_HydrotechnicalConstruction,
        /// <summary>
        /// Постройка
        /// </summary>
        SRV_Edifice_025,
        /// <summary>
        /// Строительная сеть
        /// </summary>
        SRV_BuildNet_025,
        /// <summary>
        /// Строительная конструкция
        /// </summary>
        SRV_StructuralLine,
        /// <summary>
        /// Текст 018
        /// </summary>
        SRV_Text_018,
        /// <summary>
        /// Стандартный слой для текстовых надписей
        /// </summary>
        SRV_Text_025,
        /// <summary>
        /// Текст 035
        /// </summary>
        SRV_Text_035,
        /// <summary>
        /// Автоматически определенные трубы
        /// </summary>
        SRV_Trace_Auto_025,
        /// <summary>
        /// Водопровод
        /// </summary>
        SRV_Trace_WaterPipe,
        /// <summary>
        /// Внешняя связь
        /// </summary>
        SRV_Trace_OutsideCommunication,
        /// <summary>
        /// Газопровод
        /// </summary>
        SRV_Trace_GasPipe,
        /// <summary>
        /// Канализация
        /// </summary>
        SRV_Trace_Sewerage,
        /// <summary>
        /// Контрольно-измерительный прибор
        /// </summary>
        SRV_Trace_ControlMeasuringDevice,
        /// <summary>
        /// Другое
        /// </summary>
        SRV_Trace_Other,
        /// <summary>
        /// Конденсатопровод
        /// </summary>
        SRV_Trace_CondensatPipe,
        /// <summary>
        /// Метанолопровод
        /// </summary>
        SRV_Trace_MetanolPipe,
        /// <summary>
        /// Нефтепровод
        /// </summary>
        SRV_Trace_OilPipe,
        /// <summary>
        /// Тепловая сеть
        /// </summary>
        SRV_Trace_HeatNetwork,
        /// <summary>
        /// Железная дорога
        /// </summary>
        SRV_Trace_Railway_025,
        /// <summary>
        /// Линия связи
        /// </summary>
        SRV_Trace_CommunicationLine_025,
        /// <summary>
        /// Линия, ЛЭП (Линия Электро Передача)
        /// </summary>
        SRV_Trace_EnergyLine_025,
        /// <summary>
        /// Линия, ЛЭП (ЭХЗ)
        /// </summary>
        SRV_Trace_EnergyLineChemistryProtection_025,
        /// <summary>
        /// Трасса
        /// </summary>
        SRV_Trace_Pipe_025,
        /// <summary>
        /// Триангуляция
        /// </summary>
        SRV_Triangulation_025,
        /// <summary>
        /// Труба
        /// </summary>
        SRV_Pipe_025,
        /// <summary>
        /// Газопровод
        /// </summary>
        SRV_GasPipe,
        /// <summary>
        /// Нефтепровод
        /// </summary>
        SRV_OilPipe,
        /// <summary>
        /// Тепловая сеть
        /// </summary>
        SRV_HeatNetwork,
        /// <summary>
        /// Водопровод
        /// </summary>
        SRV_WaterPipe,
        /// <summary>
        /// Канализация
        /// </summary>
        SRV_Sewerage,
        /// <summary>
        /// Угодья
        /// </summary>
        SRV_Farmlands_025,
        /// <summary>
        /// Автомобильная дорога
        /// </summary>
        SRV_WayN_025,
        /// <summary>
        /// The only member here without a description; its name sits right after SRV_WayN_025.
        /// </summary>
        SRV_WayT_025,
        /// <summary>
        /// Черновик
        /// </summary>
        SRV_Draft_025,
        /// <summary>
        /// Черновик 
        /// </summary>
        SRV_Draft_050
    }
}
