/*
 * PFXi USB command words (the wCommand field of every packet sent to and
 * answered by the instrument).
 *
 * These values are copied from src/Defines.cs (the PFX_CMD_* constants).
 * The two files must be kept in step: when a command word is added, removed
 * or renumbered in Defines.cs, make the same change here.
 */
#ifndef PFXI_DEFINES_H
#define PFXI_DEFINES_H

#define PFX_CMD_SET_FACTORY_EEPROM            1
#define PFX_CMD_GET_FACTORY_EEPROM            2
#define PFX_CMD_GET_STATUS                    3
#define PFX_CMD_SET_USER_EEPROM               4
#define PFX_CMD_GET_MEAS_PARAM                5
#define PFX_CMD_SET_DATE_TIME                 6
#define PFX_CMD_GET_ADC                       7
#define PFX_CMD_GET_ADC_TABLE                 8
#define PFX_CMD_GET_SD_CARD_PARAM             9
#define PFX_CMD_SET_BACK_LIGHT_ON             10
#define PFX_CMD_SET_BACK_LIGHT_OFF            11
#define PFX_CMD_SET_BACK_LIGHT                12
#define PFX_CMD_GET_BACK_LIGHT                13
#define PFX_CMD_SET_LCD_TEST_ON               14
#define PFX_CMD_SET_LCD_TEST_OFF              15
#define PFX_CMD_SET_LCD_REDRAW                16
#define PFX_CMD_GET_LCD_TEST                  17
#define PFX_CMD_SET_FW_HOME                   18
#define PFX_CMD_SET_FW_STEPS                  19
#define PFX_CMD_SET_FW_STEPS_ROTATE           20
#define PFX_CMD_SET_FW_POSITIONING            21
#define PFX_CMD_SET_FW_COMPLETE               22
#define PFX_CMD_GET_BASE_TRANSMISSIONS        23
#define PFX_CMD_GET_TEST_COMPLETE_STATUS      24
#define PFX_CMD_GET_TEST_ADC1                 25
#define PFX_CMD_GET_TEST_KEYPAD               26
#define PFX_CMD_GET_TEST_SERIAL_NUMBER        27
#define PFX_CMD_GET_TEST_LCD                  28
#define PFX_CMD_GET_TEST_MEDIUM               29
#define PFX_CMD_GET_TEST_USB                  30
#define PFX_CMD_SET_ZERO_OFFSET_ZERO_LIGHT    31
#define PFX_CMD_SET_ZERO_OFFSET_DARK_CURRENT  32
#define PFX_CMD_GET_RAW_SAMPLE                33
#define PFX_CMD_SET_LAMPON                    60
#define PFX_CMD_SET_FW_TEST                   64

/* Instrument mode reported by GET_STATUS (PFX_IMODE_IDLE in Defines.cs). */
#define PFX_IMODE_IDLE                        0

#endif /* PFXI_DEFINES_H */
