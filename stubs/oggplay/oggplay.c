/* Stands in for the native oggplay.dll that DepackOggVorbis.cs calls. It decodes an Ogg Vorbis
 * file held in memory to PCM with Debian's libvorbisfile. Built as liboggplay.so, which Mono loads
 * for DllImport("oggplay.dll"):
 *   gcc -shared -fPIC -O2 -o liboggplay.so oggplay.c -lvorbisfile -lvorbis -logg
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <vorbis/vorbisfile.h>

/* A decoder over its own copy of the file, since the caller's bytes are only pinned during
 * initoggunpack. */
typedef struct {
    OggVorbis_File vf;
    unsigned char *data;
    size_t size;
    size_t pos;
} oggplay;

static size_t mem_read(void *ptr, size_t size, size_t nmemb, void *source)
{
    oggplay *o = source;
    size_t left = o->size - o->pos;
    if (size * nmemb > left)
        nmemb = left / size;
    memcpy(ptr, o->data + o->pos, size * nmemb);
    o->pos += size * nmemb;
    return nmemb;
}

static int mem_seek(void *source, ogg_int64_t offset, int whence)
{
    oggplay *o = source;
    ogg_int64_t base = whence == SEEK_SET ? 0 : whence == SEEK_CUR ? (ogg_int64_t)o->pos : (ogg_int64_t)o->size;
    if (base + offset < 0 || base + offset > (ogg_int64_t)o->size)
        return -1;
    o->pos = (size_t)(base + offset);
    return 0;
}

static long mem_tell(void *source)
{
    return (long)((oggplay *)source)->pos;
}

static const ov_callbacks mem_callbacks = { mem_read, mem_seek, NULL, mem_tell };

/* Copies the file and opens it. Returns 0 and the decoder in *vf_out, or an OV_* error and NULL. */
int initoggunpack(const unsigned char *stream, int32_t sizeOfStream, void **vf_out)
{
    oggplay *o = calloc(1, sizeof *o);
    int err;

    *vf_out = NULL;
    if (o == NULL || (o->data = malloc((size_t)sizeOfStream + 1)) == NULL) {
        free(o);
        return OV_EFAULT;
    }
    memcpy(o->data, stream, (size_t)sizeOfStream);
    o->size = (size_t)sizeOfStream;
    err = ov_open_callbacks(o, &o->vf, NULL, 0, mem_callbacks);
    if (err != 0) {
        free(o->data);
        free(o);
        return err;
    }
    *vf_out = o;
    return 0;
}

/* Decodes up to buf_byte_size bytes of interleaved little-endian PCM (8-bit unsigned or 16-bit
 * signed, as in WAV files) and returns the count; 0 at the end or on an error. The channel count
 * and rate are always written. Holes and bad links are counted and decoding goes on past them. */
int frameunpack(void *vf_ptr, void *buf_out, int32_t buf_byte_size, int32_t bits_per_sample,
                int32_t *channels_cnt, int32_t *sampling_rate,
                int32_t *err_ov_hole_cnt, int32_t *err_ov_ebadlink_cnt)
{
    oggplay *o = vf_ptr;
    vorbis_info *info = ov_info(&o->vf, -1);
    int bitstream;
    long got;

    *channels_cnt = info != NULL ? info->channels : 0;
    *sampling_rate = info != NULL ? (int32_t)info->rate : 0;
    for (;;) {
        got = ov_read(&o->vf, buf_out, buf_byte_size, 0, bits_per_sample / 8, bits_per_sample == 8 ? 0 : 1, &bitstream);
        if (got == OV_HOLE)
            ++*err_ov_hole_cnt;
        else if (got == OV_EBADLINK)
            ++*err_ov_ebadlink_cnt;
        else
            return got > 0 ? (int)got : 0;
    }
}

/* Closes a decoder from initoggunpack; NULL, from a failed init, is accepted. */
int oggdispose(void *vf_ptr)
{
    oggplay *o = vf_ptr;

    if (o != NULL) {
        ov_clear(&o->vf);
        free(o->data);
        free(o);
    }
    return 0;
}
