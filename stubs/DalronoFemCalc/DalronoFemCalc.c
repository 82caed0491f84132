/*
 * Stand-in for DalronoFemCalc.dll, the native finite-element plate solver that FEASolverApp
 * (007) calls through P/Invoke: Init, CalcFem, CalcFemWithMinThickness and GetJsonResult.
 * The real solver cannot be had. This one reads the anchor plate (outline, thickness, yield
 * strength) and the anchor points and forces from the input JSON, meshes the outline in rings
 * around its centre and gives each vertex a plain bending-stress estimate from the anchor
 * forces. It answers in the FEAOutputModel shape the program reads back. Keys may come with or
 * without quotes, since FEASolver passes the JSON on the command line with its quotes unescaped.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <locale.h>
#include <math.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define RINGS 4
#define MAX_POINTS 512

static char *result;
static int result_len;
static int result_cap;

static void append(const char *format, ...)
{
    va_list args;
    va_start(args, format);
    int needed = vsnprintf(NULL, 0, format, args);
    va_end(args);
    if (result_len + needed + 1 > result_cap)
    {
        result_cap = (result_len + needed + 1) * 2;
        result = realloc(result, result_cap);
    }
    va_start(args, format);
    vsnprintf(result + result_len, needed + 1, format, args);
    va_end(args);
    result_len += needed;
}

/* Length of the top-level JSON object; the caller's buffer carries no terminating zero. */
static long object_length(const char *json)
{
    int depth = 0;
    if (json[0] != '{')
        return 0;
    for (long i = 0; json[i]; i++)
    {
        if (json[i] == '{' || json[i] == '[')
            depth++;
        else if ((json[i] == '}' || json[i] == ']') && --depth == 0)
            return i + 1;
    }
    return 0;
}

/* Finds "key": (or key:) between from and end; returns the text after the colon, or NULL. */
static const char *find_key(const char *from, const char *end, const char *key)
{
    size_t n = strlen(key);
    for (const char *p = from; p + n < end; p++)
    {
        const char *after = p + n;
        if (strncmp(p, key, n) != 0 || (p > from && (p[-1] == '_' || isalnum((unsigned char)p[-1]))))
            continue;
        if (*after == '"')
            after++;
        if (after < end && *after == ':')
            return after + 1;
    }
    return NULL;
}

static const char *closing(const char *open, const char *end)
{
    int depth = 0;
    for (const char *p = open; p < end; p++)
    {
        if (*p == '[' || *p == '{')
            depth++;
        else if ((*p == ']' || *p == '}') && --depth == 0)
            return p;
    }
    return end;
}

static double number_after(const char *from, const char *end, const char *key, double fallback)
{
    const char *p = find_key(from, end, key);
    return p ? strtod(p, NULL) : fallback;
}

static const char *skip_space(const char *p)
{
    while (p && isspace((unsigned char)*p))
        p++;
    return p;
}

/* Reads [x,y] at p. */
static const char *read_pair(const char *p, double *x, double *y)
{
    char *next;
    *x = strtod(p + 1, &next);
    next = strchr(next, ',');
    *y = next ? strtod(next + 1, &next) : 0;
    return next;
}

/* Reads [[x,y],[x,y],...] into xs/ys; returns the count. */
static int read_points(const char *p, const char *end, double *xs, double *ys)
{
    int count = 0;
    p = skip_space(p);
    if (!p || *p != '[')
        return 0;
    end = closing(p, end);
    for (p++; p && p < end && count < MAX_POINTS; p++)
    {
        if (*p == '[')
        {
            p = read_pair(p, &xs[count], &ys[count]);
            count++;
        }
    }
    return count;
}

static int calc(const char *json, int with_min_thickness)
{
    static double ox[MAX_POINTS], oy[MAX_POINTS], ax[MAX_POINTS], ay[MAX_POINTS], af[MAX_POINTS];
    locale_t c_locale = newlocale(LC_NUMERIC_MASK, "C", (locale_t)0);
    locale_t old_locale = uselocale(c_locale);
    const char *end = json + object_length(json);

    const char *plate = skip_space(find_key(json, end, "AnchorPlate"));
    const char *plate_end = plate ? closing(plate, end) : end;
    double thickness = plate ? number_after(plate, plate_end, "Thickness", 0) : 0;
    double young = plate ? number_after(plate, plate_end, "YoungModulus", 210000) : 210000;
    double yield = plate ? number_after(plate, plate_end, "YieldStrength", 235) : 235;
    int n = plate ? read_points(find_key(plate, plate_end, "Outline"), plate_end, ox, oy) : 0;

    const char *anchors = skip_space(find_key(json, end, "Anchors"));
    const char *anchors_end = anchors ? closing(anchors, end) : end;
    double diameter = anchors ? number_after(anchors, anchors_end, "Diameter", 1) : 1;
    int anchor_count = 0;
    const char *points = skip_space(anchors ? find_key(anchors, anchors_end, "Points") : NULL);
    if (points && *points == '[')
    {
        const char *points_end = closing(points, anchors_end);
        /* Each item of Points is {Force: f, Point: [x, y]}. */
        for (const char *item = points + 1; item < points_end && anchor_count < MAX_POINTS; item++)
        {
            if (*item != '{')
                continue;
            const char *item_end = closing(item, points_end);
            const char *point = skip_space(find_key(item, item_end, "Point"));
            if (point && *point == '[')
            {
                read_pair(point, &ax[anchor_count], &ay[anchor_count]);
                af[anchor_count++] = number_after(item, item_end, "Force", 0);
            }
            item = item_end;
        }
    }

    result_len = 0;
    if (n < 3 || thickness <= 0)
    {
        append("{\"VertexList\":[],\"TriangleList\":[],\"LoadCaseResultList\":[],\"MinAnchorPlateThickness\":0,"
               "\"MessageList\":[],\"Id\":0,\"Error\":true,\"ErrorInfo\":\"An error occurred when determining the base plate thickness.\"}");
        uselocale(old_locale);
        freelocale(c_locale);
        return result_len;
    }

    double cx = 0, cy = 0, max_stress = 0, min_stress = INFINITY, compression = 0, suction = 0;
    for (int i = 0; i < n; i++)
    {
        cx += ox[i] / n;
        cy += oy[i] / n;
    }
    for (int i = 0; i < anchor_count; i++)
    {
        if (af[i] > 0)
            compression += af[i];
        else
            suction -= af[i];
    }

    int vertex_count = 1 + n * RINGS;
    double *stress = calloc(vertex_count, sizeof(double));
    append("{\"VertexList\":[");
    for (int v = 0; v < vertex_count; v++)
    {
        int ring = v == 0 ? 0 : (v - 1) / n + 1, i = v == 0 ? 0 : (v - 1) % n;
        double x = cx + (ox[i] - cx) * ring / RINGS, y = cy + (oy[i] - cy) * ring / RINGS;
        /* Bending stress under each anchor load, 6F/(pi t^2), falling off with distance. */
        for (int a = 0; a < anchor_count; a++)
            stress[v] += 6 * fabs(af[a]) / (M_PI * thickness * thickness) * diameter / (diameter + hypot(x - ax[a], y - ay[a]));
        max_stress = fmax(max_stress, stress[v]);
        min_stress = fmin(min_stress, stress[v]);
        append("%s{\"ID\":%d,\"X\":%.10g,\"Y\":%.10g,\"Z\":0}", v ? "," : "", v + 1, x, y);
    }
    append("],\"TriangleList\":[");
    for (int ring = 1; ring <= RINGS; ring++)
        for (int i = 0; i < n; i++)
        {
            int j = (i + 1) % n, outer_i = 1 + (ring - 1) * n + i, outer_j = 1 + (ring - 1) * n + j;
            if (ring == 1)
                append("%s[0,%d,%d]", i ? "," : "", outer_i, outer_j);
            else
                append(",[%d,%d,%d],[%d,%d,%d]", outer_i - n, outer_i, outer_j, outer_i - n, outer_j, outer_j - n);
        }
    append("],\"LoadCaseResultList\":[{\"DisplacementList\":[");
    for (int v = 0; v < vertex_count; v++)
        append("%s{\"Vertex_ID\":%d,\"Displacement\":[0,0,%.10g]}", v ? "," : "", v + 1, -stress[v] * thickness / young);
    append("],\"StressList\":[");
    for (int v = 0; v < vertex_count; v++)
        append("%s{\"VonMisesStress\":%.10g,\"Vertex_ID\":%d,\"Surface_ID\":1}", v ? "," : "", stress[v], v + 1);
    /* Stress goes with 1/t^2, so the thinnest plate that stays at the yield strength follows directly. */
    double min_thickness = with_min_thickness && yield > 0 ? thickness * sqrt(max_stress / yield) : 0;
    append("],\"MinStressValue\":%.10g,\"MaxStressValue\":%.10g,\"CompressiveForce\":%.10g,\"SuctionForce\":%.10g}],"
           "\"MinAnchorPlateThickness\":%.10g,\"MessageList\":[",
           min_stress, max_stress, compression, suction, min_thickness);
    if (anchor_count == 0 || max_stress == 0)
        append("{\"MsgType\":\"Info\",\"Text\":\"No loads were inserted.\"}");
    append("],\"Id\":0,\"Error\":false,\"ErrorInfo\":\"\"}");

    free(stress);
    uselocale(old_locale);
    freelocale(c_locale);
    return result_len;
}

int Init(void)
{
    result_len = 0;
    return 0;
}

int CalcFem(const char *json)
{
    return calc(json, 0);
}

int CalcFemWithMinThickness(const char *json)
{
    return calc(json, 1);
}

int GetJsonResult(char *json_out)
{
    memcpy(json_out, result, result_len);
    return result_len;
}
