/* Stand-in for GBFIR2.dll, the finger image record library that 004's GBFIR2_DllWrapper declares. */
/*
 * It holds one current record: a list of items, each a tag byte, a 4-byte payload length and the
 * payload. The items after an image belong to that image; an annotation belongs to the last
 * annotation block before it, a segment position to the last segmentation block, a coordinate to
 * the last position. The written record is "FIR2", its whole length (4 bytes) and its number of
 * images (2 bytes), then the items. Numbers are little-endian.
 */
#include <stdarg.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

/* ReturnValues in GBFIR2_NET_Wrapper.cs */
#define RET_SUCCESS                      0x00
#define ERR_PARAMETER                    0x01
#define ERR_FIR_UNDEFINED                0x02
#define ERR_MEMORY                       0x03
#define ERR_PARSING                      0x04
#define ERR_NO_IMAGE_RECORD_PRESENT      0x05
#define ERR_NO_ANNOTATION_EDB_PRESENT    0x06
#define ERR_MAX_NUM_OF_ANNOTATION        0x07
#define ERR_ANNOTATION_CODE              0x08
#define ERR_OUT_OF_RANGE_INDEX           0x0A
#define ERR_NO_PARAMETERS_ANNOTATION_EDB 0x0B
#define ERR_NO_COMMENT_EDB_PRESENT       0x0C
#define ERR_NO_VENDOR_EDB_PRESENT        0x0D
#define ERR_NO_CERTIFICATION_BLOCK       0x0E
#define ERR_NO_QUALITY_BLOCK             0x0F
#define ERR_NO_SEGMENTATION_EDB_PRESENT  0x11
#define ERR_MAX_NUM_OF_POSITIONS         0x14
#define ERR_MAX_NUM_OF_COORDINATES       0x15
#define ERR_NO_SEGM_POS_EDB_PRESENT      0x16
#define ERR_NO_COORD_EDB_PRESENT         0x17
#define ERR_SCALE_UNIT                   0x19
#define ERR_MONTH                        0x1A
#define ERR_DAY                          0x1B
#define ERR_HOUR                         0x1C
#define ERR_MINUTE                       0x1D
#define ERR_SECOND                       0x1E
#define ERR_MILLISECOND                  0x1F

#define FORMAT_ISO 1
#define HEAD       10 /* "FIR2", length, number of images */
#define IMAGE_HEAD 32 /* capture fields in front of the image bytes */

/* image, quality, certification, annotation block, annotation, comment, vendor data,
   segmentation block, segment position, coordinate; payload size (-1: any) */
static const char TAGS[] = "IQCAaMVSPc";
static const int SIZES[] = { IMAGE_HEAD, 5, 3, 0, 2, -1, -1, 9, 3, 4 };

static int have;      /* a record was created or read and not freed */
static uint8_t *rec;  /* its items */
static uint32_t len;

static uint32_t get(const uint8_t *p, int n)
{
    uint32_t v = 0;
    while (n--)
        v = v << 8 | p[n];
    return v;
}

/* fmt gives each value's size in bytes: '1', '2' or '4' */
static void pack(uint8_t *p, const char *fmt, ...)
{
    va_list ap;
    va_start(ap, fmt);
    for (; *fmt; fmt++) {
        uint32_t v = va_arg(ap, uint32_t);
        for (int i = 0; i < *fmt - '0'; i++)
            *p++ = (uint8_t)(v >> 8 * i);
    }
    va_end(ap);
}

static void unpack(const uint8_t *p, const char *fmt, ...)
{
    va_list ap;
    va_start(ap, fmt);
    for (; *fmt; fmt++) {
        void *out = va_arg(ap, void *);
        int n = *fmt - '0';
        uint32_t v = get(p, n);
        p += n;
        if (n == 1) *(uint8_t *)out = (uint8_t)v;
        else if (n == 2) *(uint16_t *)out = (uint16_t)v;
        else *(uint32_t *)out = v;
    }
    va_end(ap);
}

/* Payload of the n-th item tagged t in image img (-1: any image) under annotation or segmentation
   block blk and segment position pos (-1: any), or NULL; *count gets how many such items there are. */
static uint8_t *find(int img, char t, int blk, int pos, int n, int *count)
{
    int i = -1, a = -1, s = -1, p = -1;
    uint8_t *hit = NULL;
    *count = 0;
    for (uint32_t o = 0; o < len; o += 5 + get(rec + o + 1, 4)) {
        char c = (char)rec[o];
        if (c == 'I') { i++; a = s = p = -1; }
        else if (c == 'A') a++;
        else if (c == 'S') { s++; p = -1; }
        else if (c == 'P') p++;
        if (c != t || (img >= 0 && i != img) || (blk >= 0 && (c == 'a' ? a : s) != blk) || (pos >= 0 && p != pos))
            continue;
        if ((*count)++ == n)
            hit = rec + o + 5;
    }
    return hit;
}

static int count(int img, char t, int blk, int pos)
{
    int c;
    find(img, t, blk, pos, -1, &c);
    return c;
}

static uint32_t size_of(const uint8_t *payload)
{
    return get(payload - 4, 4);
}

static uint8_t *add(char t, uint32_t n)
{
    uint8_t *grown = realloc(rec, len + 5 + n);
    if (!grown)
        return NULL;
    rec = grown;
    rec[len] = (uint8_t)t;
    pack(rec + len + 1, "4", n);
    len += 5 + n;
    return rec + len - n;
}

/* the image the Add calls attach to: the last one added */
static int last_image(int *img)
{
    if (!have)
        return ERR_FIR_UNDEFINED;
    *img = count(-1, 'I', -1, -1) - 1;
    return *img < 0 ? ERR_NO_IMAGE_RECORD_PRESENT : RET_SUCCESS;
}

/* payload of image idx, or NULL with *ret set */
static uint8_t *image(uint32_t idx, int *ret)
{
    int n;
    uint8_t *p = NULL;
    if (!have)
        *ret = ERR_FIR_UNDEFINED;
    else if (!(p = find(-1, 'I', -1, -1, (int)idx, &n)))
        *ret = n ? ERR_OUT_OF_RANGE_INDEX : ERR_NO_IMAGE_RECORD_PRESENT;
    return p;
}

/* the n-th item t of image idx under blk/pos, or NULL with *ret set (missing: there is none at all) */
static uint8_t *item(uint32_t idx, char t, int blk, int pos, int n, int missing, int *ret)
{
    int c;
    uint8_t *p;
    if (!image(idx, ret))
        return NULL;
    if (!(p = find((int)idx, t, blk, pos, n, &c)))
        *ret = c ? ERR_OUT_OF_RANGE_INDEX : missing;
    return p;
}

int GBFIR2_FreeFIR(void)
{
    if (!have)
        return ERR_FIR_UNDEFINED;
    free(rec);
    rec = NULL;
    len = 0;
    have = 0;
    return RET_SUCCESS;
}

int GBFIR2_CreateFIR(int32_t type)
{
    if (type != FORMAT_ISO)
        return ERR_PARAMETER;
    GBFIR2_FreeFIR();
    have = 1;
    return RET_SUCCESS;
}

int GBFIR2_AddImageToFIR(const uint8_t *image_buffer, uint32_t image_length, uint16_t year, uint8_t month,
    uint8_t day, uint8_t hour, uint8_t minute, uint8_t second, uint16_t millisecond, uint8_t device_technology,
    uint16_t device_vendor, uint16_t device_type, uint8_t position, uint8_t representation, uint8_t scale_units,
    uint16_t scan_rate_h, uint16_t scan_rate_v, uint16_t image_rate_h, uint16_t image_rate_v, uint8_t bit_depth,
    uint8_t compression, int32_t impression, uint16_t line_length_h, uint16_t line_length_v)
{
    uint8_t *p;
    if (!have) return ERR_FIR_UNDEFINED;
    if (month < 1 || month > 12) return ERR_MONTH;
    if (day < 1 || day > 31) return ERR_DAY;
    if (hour > 23) return ERR_HOUR;
    if (minute > 59) return ERR_MINUTE;
    if (second > 59) return ERR_SECOND;
    if (millisecond > 999) return ERR_MILLISECOND;
    if (scale_units != 1 && scale_units != 2) return ERR_SCALE_UNIT;
    if (!image_buffer && image_length) return ERR_PARAMETER;
    if (!(p = add('I', IMAGE_HEAD + image_length)))
        return ERR_MEMORY;
    pack(p, "2111112122111222211122", year, month, day, hour, minute, second, millisecond, device_technology,
        device_vendor, device_type, position, representation, scale_units, scan_rate_h, scan_rate_v, image_rate_h,
        image_rate_v, bit_depth, compression, impression & 0xFF, line_length_h, line_length_v);
    if (image_length)
        memcpy(p + IMAGE_HEAD, image_buffer, image_length);
    return RET_SUCCESS;
}

int GBFIR2_AddQualityBlockData(uint8_t score, uint16_t vendor_id, uint16_t alg_id)
{
    int img, r = last_image(&img);
    uint8_t *p;
    if (r) return r;
    if (!(p = add('Q', 5))) return ERR_MEMORY;
    pack(p, "122", score, vendor_id, alg_id);
    return RET_SUCCESS;
}

int GBFIR2_AddCertificationBlockData(uint16_t authority_id, uint8_t scheme_id)
{
    int img, r = last_image(&img);
    uint8_t *p;
    if (r) return r;
    if (!(p = add('C', 3))) return ERR_MEMORY;
    pack(p, "21", authority_id, scheme_id);
    return RET_SUCCESS;
}

int GBFIR2_CreateAnnotationExtendedDataBlock(void)
{
    int img, r = last_image(&img);
    if (r) return r;
    return add('A', 0) ? RET_SUCCESS : ERR_MEMORY;
}

int GBFIR2_AddAnnotation(uint8_t position, uint8_t code)
{
    int img, block, r = last_image(&img);
    uint8_t *p;
    if (r) return r;
    if ((block = count(img, 'A', -1, -1) - 1) < 0) return ERR_NO_ANNOTATION_EDB_PRESENT;
    if (code != 0x01 && code != 0x02) return ERR_ANNOTATION_CODE;
    if (count(img, 'a', block, -1) == 255) return ERR_MAX_NUM_OF_ANNOTATION;
    if (!(p = add('a', 2))) return ERR_MEMORY;
    pack(p, "11", position, code);
    return RET_SUCCESS;
}

static int add_data(char t, uint16_t length, const char *data)
{
    int img, r = last_image(&img);
    uint8_t *p;
    if (r) return r;
    if (!data || strlen(data) < length) return ERR_PARAMETER;
    if (!(p = add(t, length))) return ERR_MEMORY;
    memcpy(p, data, length);
    return RET_SUCCESS;
}

int GBFIR2_AddCommentExtendedDataBlock(uint16_t length, const char *data)
{
    return add_data('M', length, data);
}

int GBFIR2_AddVendorSpecificExtendedDataBlock(uint16_t length, const char *data)
{
    return add_data('V', length, data);
}

int GBFIR2_CreateSegmentationExtendedDataBlock(uint16_t segm_owner, uint16_t segm_id, uint8_t segm_score,
    uint16_t quality_owner, uint16_t quality_id)
{
    int img, r = last_image(&img);
    uint8_t *p;
    if (r) return r;
    if (!(p = add('S', 9))) return ERR_MEMORY;
    pack(p, "22122", segm_owner, segm_id, segm_score, quality_owner, quality_id);
    return RET_SUCCESS;
}

int GBFIR2_AddSegmentPosition(uint8_t position, uint8_t quality, uint8_t orientation)
{
    int img, block, r = last_image(&img);
    uint8_t *p;
    if (r) return r;
    if ((block = count(img, 'S', -1, -1) - 1) < 0) return ERR_NO_SEGMENTATION_EDB_PRESENT;
    if (count(img, 'P', block, -1) == 255) return ERR_MAX_NUM_OF_POSITIONS;
    if (!(p = add('P', 3))) return ERR_MEMORY;
    pack(p, "111", position, quality, orientation);
    return RET_SUCCESS;
}

int GBFIR2_AddCoordinate(uint16_t x, uint16_t y)
{
    int img, block, pos, r = last_image(&img);
    uint8_t *p;
    if (r) return r;
    if ((block = count(img, 'S', -1, -1) - 1) < 0) return ERR_NO_SEGMENTATION_EDB_PRESENT;
    if ((pos = count(img, 'P', block, -1) - 1) < 0) return ERR_NO_SEGM_POS_EDB_PRESENT;
    if (count(img, 'c', block, pos) == 255) return ERR_MAX_NUM_OF_COORDINATES;
    if (!(p = add('c', 4))) return ERR_MEMORY;
    pack(p, "22", x, y);
    return RET_SUCCESS;
}

int GBFIR2_GetFIRLen(uint32_t *length)
{
    if (!have) return ERR_FIR_UNDEFINED;
    *length = HEAD + len;
    return RET_SUCCESS;
}

int GBFIR2_WriteFIRToBuffer(uint8_t *buffer)
{
    if (!have) return ERR_FIR_UNDEFINED;
    if (!buffer) return ERR_PARAMETER;
    memcpy(buffer, "FIR2", 4);
    pack(buffer + 4, "42", HEAD + len, count(-1, 'I', -1, -1));
    if (len)
        memcpy(buffer + HEAD, rec, len);
    return RET_SUCCESS;
}

/* number of images in the items p[0..n), or -1 when they do not follow the layout */
static int parse(const uint8_t *p, uint32_t n)
{
    int i = -1, a = -1, s = -1, pos = -1;
    for (uint32_t o = 0; o < n; o += 5 + get(p + o + 1, 4)) {
        const char *k = n - o >= 5 && p[o] ? strchr(TAGS, p[o]) : NULL;
        uint32_t m;
        if (!k || (m = get(p + o + 1, 4)) > n - o - 5)
            return -1;
        if (*k == 'I' ? m < IMAGE_HEAD : SIZES[k - TAGS] >= 0 && m != (uint32_t)SIZES[k - TAGS])
            return -1;
        if (*k == 'I') { i++; a = s = pos = -1; }
        else if (i < 0) return -1;
        else if (*k == 'A') a++;
        else if (*k == 'S') { s++; pos = -1; }
        else if (*k == 'P' && s < 0) return -1;
        else if (*k == 'P') pos++;
        else if ((*k == 'a' && a < 0) || (*k == 'c' && pos < 0)) return -1;
    }
    return i + 1;
}

int GBFIR2_ReadFIRFromBuffer(const uint8_t *buffer, int32_t buffer_length, int32_t type)
{
    uint32_t n;
    uint8_t *copy;
    if (type != FORMAT_ISO) return ERR_PARAMETER;
    if (!buffer || buffer_length < HEAD || memcmp(buffer, "FIR2", 4)) return ERR_PARSING;
    n = get(buffer + 4, 4);
    if (n < HEAD || n > (uint32_t)buffer_length || parse(buffer + HEAD, n - HEAD) != (int)get(buffer + 8, 2))
        return ERR_PARSING;
    if (!(copy = malloc(n - HEAD + 1))) return ERR_MEMORY;
    memcpy(copy, buffer + HEAD, n - HEAD);
    GBFIR2_FreeFIR();
    rec = copy;
    len = n - HEAD;
    have = 1;
    return RET_SUCCESS;
}

int GBFIR2_GetFIRHeaderFields(uint32_t *length, uint16_t *images, uint8_t *certification_flag, uint8_t *distinct)
{
    uint8_t seen[256] = { 0 };
    uint8_t *p;
    int n;
    if (!have) return ERR_FIR_UNDEFINED;
    *length = HEAD + len;
    *images = (uint16_t)count(-1, 'I', -1, -1);
    *certification_flag = count(-1, 'C', -1, -1) > 0;
    *distinct = 0;
    for (int i = 0; (p = find(-1, 'I', -1, -1, i, &n)); i++)
        if (!seen[p[14]]++)
            (*distinct)++;
    return RET_SUCCESS;
}

int GBFIR2_GetFingerRecordHeaderFields(uint32_t idx, uint32_t *representation_length, uint16_t *year,
    uint8_t *month, uint8_t *day, uint8_t *hour, uint8_t *minute, uint8_t *second, uint16_t *millisecond,
    uint8_t *device_technology, uint16_t *device_vendor, uint16_t *device_type, uint8_t *quality_blocks,
    uint8_t *position, uint8_t *representation, uint8_t *scale_units, uint16_t *scan_rate_h, uint16_t *scan_rate_v,
    uint16_t *image_rate_h, uint16_t *image_rate_v, uint8_t *bit_depth, uint8_t *compression, uint8_t *impression,
    uint16_t *line_length_h, uint16_t *line_length_v, uint32_t *image_length)
{
    int r, n;
    uint8_t *p = image(idx, &r), *next;
    if (!p) return r;
    next = find(-1, 'I', -1, -1, (int)idx + 1, &n);
    *representation_length = (uint32_t)((next ? next - 5 : rec + len) - (p - 5));
    unpack(p, "2111112122", year, month, day, hour, minute, second, millisecond, device_technology, device_vendor,
        device_type);
    *quality_blocks = (uint8_t)count((int)idx, 'Q', -1, -1);
    unpack(p + 14, "111222211122", position, representation, scale_units, scan_rate_h, scan_rate_v, image_rate_h,
        image_rate_v, bit_depth, compression, impression, line_length_h, line_length_v);
    *image_length = size_of(p) - IMAGE_HEAD;
    return RET_SUCCESS;
}

int GBFIR2_GetFingerQualityBlock(uint32_t idx, uint32_t block, uint8_t *score, uint16_t *vendor_id, uint16_t *alg_id)
{
    int r;
    uint8_t *p = item(idx, 'Q', -1, -1, (int)block, ERR_NO_QUALITY_BLOCK, &r);
    if (!p) return r;
    unpack(p, "122", score, vendor_id, alg_id);
    return RET_SUCCESS;
}

int GBFIR2_GetNumberOfCertificationBlocks(uint32_t idx, uint32_t *number)
{
    int r;
    if (!image(idx, &r)) return r;
    *number = (uint32_t)count((int)idx, 'C', -1, -1);
    return RET_SUCCESS;
}

int GBFIR2_GetFingerCertificationBlock(uint32_t idx, uint32_t block, uint16_t *authority_id, uint8_t *scheme_id)
{
    int r;
    uint8_t *p = item(idx, 'C', -1, -1, (int)block, ERR_NO_CERTIFICATION_BLOCK, &r);
    if (!p) return r;
    unpack(p, "21", authority_id, scheme_id);
    return RET_SUCCESS;
}

int GBFIR2_GetFingerImageSize(uint32_t idx, int32_t *size)
{
    int r;
    uint8_t *p = image(idx, &r);
    if (!p) return r;
    *size = (int32_t)(size_of(p) - IMAGE_HEAD);
    return RET_SUCCESS;
}

int GBFIR2_GetFingerImage(uint32_t idx, uint8_t *buffer, int32_t *width, int32_t *height)
{
    int r;
    uint8_t *p = image(idx, &r);
    if (!p) return r;
    if (!buffer) return ERR_PARAMETER;
    memcpy(buffer, p + IMAGE_HEAD, size_of(p) - IMAGE_HEAD);
    *width = (int32_t)get(p + 28, 2);
    *height = (int32_t)get(p + 30, 2);
    return RET_SUCCESS;
}

static int number_of(uint32_t idx, char t, uint8_t *number)
{
    int r;
    if (!image(idx, &r)) return r;
    *number = (uint8_t)count((int)idx, t, -1, -1);
    return RET_SUCCESS;
}

int GBFIR2_GetNumberOfSegmentExtendedDataBlocks(uint32_t idx, uint8_t *number)
{
    return number_of(idx, 'S', number);
}

int GBFIR2_GetSegmentationDataBlockHeader(uint32_t idx, uint8_t block, uint8_t *positions, uint16_t *segm_owner,
    uint16_t *segm_id, uint8_t *segm_score, uint16_t *quality_owner, uint16_t *quality_id)
{
    int r;
    uint8_t *p = item(idx, 'S', -1, -1, block, ERR_NO_SEGMENTATION_EDB_PRESENT, &r);
    if (!p) return r;
    *positions = (uint8_t)count((int)idx, 'P', block, -1);
    unpack(p, "22122", segm_owner, segm_id, segm_score, quality_owner, quality_id);
    return RET_SUCCESS;
}

int GBFIR2_GetSegmentHeader(uint32_t idx, uint8_t block, uint8_t pos, uint8_t *coordinates, uint8_t *position,
    uint8_t *quality, uint8_t *orientation)
{
    int r;
    uint8_t *p;
    if (!item(idx, 'S', -1, -1, block, ERR_NO_SEGMENTATION_EDB_PRESENT, &r)) return r;
    if (!(p = item(idx, 'P', block, -1, pos, ERR_NO_SEGM_POS_EDB_PRESENT, &r))) return r;
    *coordinates = (uint8_t)count((int)idx, 'c', block, pos);
    unpack(p, "111", position, quality, orientation);
    return RET_SUCCESS;
}

int GBFIR2_GetCoordinates(uint32_t idx, uint8_t block, uint8_t pos, uint8_t coord, uint16_t *x, uint16_t *y)
{
    int r;
    uint8_t *p;
    if (!item(idx, 'S', -1, -1, block, ERR_NO_SEGMENTATION_EDB_PRESENT, &r)) return r;
    if (!item(idx, 'P', block, -1, pos, ERR_NO_SEGM_POS_EDB_PRESENT, &r)) return r;
    if (!(p = item(idx, 'c', block, pos, coord, ERR_NO_COORD_EDB_PRESENT, &r))) return r;
    unpack(p, "22", x, y);
    return RET_SUCCESS;
}

int GBFIR2_GetNumberOfAnnotationsExtendedDataBlocks(uint32_t idx, uint8_t *number)
{
    return number_of(idx, 'A', number);
}

int GBFIR2_GetNumberOfAnnotations(uint32_t idx, uint8_t block, uint8_t *number)
{
    int r;
    if (!item(idx, 'A', -1, -1, block, ERR_NO_ANNOTATION_EDB_PRESENT, &r)) return r;
    *number = (uint8_t)count((int)idx, 'a', block, -1);
    return RET_SUCCESS;
}

int GBFIR2_GetAnnotation(uint32_t idx, uint8_t block, uint8_t annotation, uint8_t *position, uint8_t *code)
{
    int r;
    uint8_t *p;
    if (!item(idx, 'A', -1, -1, block, ERR_NO_ANNOTATION_EDB_PRESENT, &r)) return r;
    if (!(p = item(idx, 'a', block, -1, annotation, ERR_NO_PARAMETERS_ANNOTATION_EDB, &r))) return r;
    unpack(p, "11", position, code);
    return RET_SUCCESS;
}

static int data_size(uint32_t idx, char t, uint8_t n, int missing, int32_t *size)
{
    int r;
    uint8_t *p = item(idx, t, -1, -1, n, missing, &r);
    if (!p) return r;
    *size = (int32_t)size_of(p);
    return RET_SUCCESS;
}

static int data(uint32_t idx, char t, uint8_t n, int missing, uint8_t *buffer)
{
    int r;
    uint8_t *p = item(idx, t, -1, -1, n, missing, &r);
    if (!p) return r;
    if (!buffer) return ERR_PARAMETER;
    memcpy(buffer, p, size_of(p));
    return RET_SUCCESS;
}

int GBFIR2_GetNumberOfCommentExtendedDataBlocks(uint32_t idx, uint8_t *number)
{
    return number_of(idx, 'M', number);
}

int GBFIR2_GetSizeOfCommentExtendedDataBlock(uint32_t idx, uint8_t comment, int32_t *size)
{
    return data_size(idx, 'M', comment, ERR_NO_COMMENT_EDB_PRESENT, size);
}

int GBFIR2_GetCommentExtendedDataBlock(uint32_t idx, uint8_t comment, uint8_t *buffer)
{
    return data(idx, 'M', comment, ERR_NO_COMMENT_EDB_PRESENT, buffer);
}

int GBFIR2_GetNumberOfVendorSpecificExtendedDataBlock(uint32_t idx, uint8_t *number)
{
    return number_of(idx, 'V', number);
}

int GBFIR2_GetSizeOfVendorSpecificExtendedDataBlock(uint32_t idx, uint8_t vendor, int32_t *size)
{
    return data_size(idx, 'V', vendor, ERR_NO_VENDOR_EDB_PRESENT, size);
}

int GBFIR2_GetVendorSpecificExtendedDataBlock(uint32_t idx, uint8_t vendor, uint8_t *buffer)
{
    return data(idx, 'V', vendor, ERR_NO_VENDOR_EDB_PRESENT, buffer);
}
